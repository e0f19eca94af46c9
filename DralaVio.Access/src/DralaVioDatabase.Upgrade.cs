/*
 * Creates and migrates the local SQLite schema, and inserts lookup and test rows. GetConnection
 * opens the connection and reads the stored version from the EntityVersion row with Id 1. It then
 * calls UpgradeDatabase once for each step up to version 7. Each step runs OnUpgradeDatabase and
 * then StoreDatabaseVersion inside one transaction on mConnection, so a failed step leaves the
 * stored version where it was. OnUpgradeDatabase picks its tables, alterations or lookup inserts
 * from the target version alone, and it calls none of the test fillers.
 */
using System;
using System.Linq;

using SQLite;
using DralaVio.Access.Entities;

namespace DralaVio.Access
{
    internal partial class DralaVioDatabase : IDisposable
    {
        /// <summary>
        /// Inserts a fixed two-level classification list, with ProjectId 3 on every row. Each
        /// Classification1 heading is followed by its Classification2 rows, and each child repeats
        /// the parent's Classification1 text exactly, trailing space included, as in "Brickwork ".
        /// Changing one heading's text therefore means changing every child row that repeats it.
        /// Headings with no subdivisions get only their Classification1 row, and some headings get
        /// a single "(NOT CATEGORISED)" child.
        /// </summary>
        protected void FillLookupTables_TEST_IXDAZO_ClassificationSBS()
        {
            // Every insert below sits between TransStart and TransEnd, so new rows belong inside
            // this pair.
            TransStart();


            #region - Classification rows.

            // These three headings have no Classification2 rows.
            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Survey Information" });
            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Property Details" });
            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Resident Information" });

            // The parent row comes first and its children follow; the same order holds for each
            // heading below.
            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Below Ground Drainage " });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Below Ground Drainage ", Classification2 = "Clay products 100mm" });
            mConnection.Insert(new EntityLookupClassification3IXDAZO { ProjectId = 3, Classification1 = "Below Ground Drainage ", Classification2 = "Clay products 100mm", });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Below Ground Drainage ", Classification2 = "Clay products 150mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Below Ground Drainage ", Classification2 = "Connector" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Below Ground Drainage ", Classification2 = "Inspection Chambers and covers" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Below Ground Drainage ", Classification2 = "PVCu products (ACO) drain" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Below Ground Drainage ", Classification2 = "PVCu products 100mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Below Ground Drainage ", Classification2 = "PVCu products 150mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Below Ground Drainage ", Classification2 = "PVCu products 225mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Below Ground Drainage ", Classification2 = "PVCu products gulley" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Below Ground Drainage ", Classification2 = "Remove blockage" });

            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Brickwork " });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Brickwork ", Classification2 = "Concrete Copings etc." });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Brickwork ", Classification2 = "Damp Proof Courses" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Brickwork ", Classification2 = "Joints in walling" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Brickwork ", Classification2 = "New brickwork 100 mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Brickwork ", Classification2 = "New brickwork 225 mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Brickwork ", Classification2 = "New brickwork 315 mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Brickwork ", Classification2 = "New brickwork 325 mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Brickwork ", Classification2 = "New brickwork 450 mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Brickwork ", Classification2 = "Repairs to brickwork" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Brickwork ", Classification2 = "Take down, set aside and rebuild" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Brickwork ", Classification2 = "Work to gulleys" });

            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Concrete Works" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Concrete Works", Classification2 = "Aggregates" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Concrete Works", Classification2 = "Concrete Foundations" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Concrete Works", Classification2 = "Concrete Joints" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Concrete Works", Classification2 = "Concrete Kerbs" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Concrete Works", Classification2 = "Concrete Paviours" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Concrete Works", Classification2 = "Concrete Repairs" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Concrete Works", Classification2 = "Concrete Steps and Landings" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Concrete Works", Classification2 = "Concrete Steps, Ramps and Landings" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Concrete Works", Classification2 = "Mass Concrete 100mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Concrete Works", Classification2 = "Mass Concrete 150mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Concrete Works", Classification2 = "Mass Concrete 250mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Concrete Works", Classification2 = "Mowing strip" });

            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Excavation" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Excavation", Classification2 = "Large areas by machine" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Excavation", Classification2 = "Small areas by hand" });

            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Frame Ledge and Brace Doors" });
            // The placeholder child gives this heading one second-level entry even though it has
            // no real subdivision.
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Frame Ledge and Brace Doors", Classification2 = "(NOT CATEGORISED)" });

            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Chain Link Fencing" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Cycle Barrier" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Fence Posts" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Gate Posts " });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Gravel board" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Metal Fencing 1000mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Metal Fencing 1100mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Metal Fencing 1500mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Metal Fencing 1800mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Metal Fencing 500mm" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Metal Gates" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Metal Knee Rail Fencing. " });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Pallisade Fencing" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Panel Fencing" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Pedestrian guard rail" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Rail Fencing" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Recycled PVC fencing" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Security Fan" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Timber Gates" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Gates, fences and posts", Classification2 = "Trellis" });

            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Handrails and Bollards" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Handrails and Bollards", Classification2 = "Barriers and Bollards" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Handrails and Bollards", Classification2 = "Handrails" });

            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Site Clearance / Demolitions" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Site Clearance / Demolitions", Classification2 = "Brickwork" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Site Clearance / Demolitions", Classification2 = "Concrete and concrete paving" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Site Clearance / Demolitions", Classification2 = "Fences" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Site Clearance / Demolitions", Classification2 = "Garden furniture" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Site Clearance / Demolitions", Classification2 = "Organic material" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Site Clearance / Demolitions", Classification2 = "Tarmac" });

            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Tarmacadam Works" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Tarmacadam Works", Classification2 = "MOT Type 1" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Tarmacadam Works", Classification2 = "Preparation and Bitumen Courses" });

            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Tool Storage Sheds" });
            mConnection.Insert(new EntityLookupClassification2IXDAZO { ProjectId = 3, Classification1 = "Tool Storage Sheds", Classification2 = "(NOT CATEGORISED)" });

            // The last three headings stand alone, with no Classification2 rows.
            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Topsoil Grass seed and Turf" });
            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Traffic Management " });
            mConnection.Insert(new EntityLookupClassification1IXDAZO { ProjectId = 3, Classification1 = "Washing Posts and Dryers" });

            #endregion

            TransEnd();

        }
        /// <summary>
        /// Creates one appointment per stored address, starting today, with four slots in the
        /// morning and four in the afternoon before it moves on to the next day. With no addresses,
        /// nothing is inserted.
        /// </summary>
        private void FillAppointmentsTable_TEST()
        {
            // Reads addresses ordered by Id, so the same data always gets the same slots; each
            // address Id becomes the appointment's PropertyId.
            var tenants = from x in mConnection.Table<EntityAddress>() orderby x.Id select x;

            int propertyId;
            // Date drops the time of day, so every appointment date falls at midnight.
            DateTime appointmentDate = DateTime.Now.Date;
            string ampm = "AM";
            // count is the 1-based slot within the current day, from 1 to 8, and is stored as
            // AmPmNumber. Afternoon slots are therefore numbered 5 to 8, not 1 to 4.
            int count = 1;
            bool visited = false;

            foreach (var t in tenants)
            {
                propertyId = t.Id;

                // 4 appointments per half day
                if (count > 8)
                {
                    // Example with ten addresses: the first four get today's AM slots 1 to 4 and
                    // the next four get PM slots 5 to 8. The ninth arrives with count 9, so it
                    // moves to tomorrow's AM slot 1, and the tenth gets slot 2.
                    appointmentDate = appointmentDate.AddDays(1);
                    ampm = "AM";
                    count = 1;
                }
                else if (count > 4)
                {
                    // ampm stays "PM" for counts 5 to 8 because it goes back to "AM" only on a day
                    // change.
                    ampm = "PM";
                }

                // Visited never changes inside the loop, so every generated appointment is
                // unvisited.
                mConnection.Insert(new EntityAppointment
                {
                    PropertyId = propertyId,
                    AppointmentDate = appointmentDate,
                    AmPm = ampm,
                    AmPmNumber = count,
                    Visited = visited,
                });
                // Incrementing after the insert is what lets count reach 9 and start a new day on
                // the next address.
                count++;
            }
        }
        protected void FillDataTables_TEST()
        {
        }


        /// <summary>
        /// Runs one version step atomically. The changes from OnUpgradeDatabase and the new version
        /// number commit together, so on failure the rollback keeps both the schema and the stored
        /// version at currentVersion. The exception then ends the loop in GetConnection.
        /// </summary>
        private void UpgradeDatabase(uint currentVersion, uint newVersion)
        {
            try
            {
                mConnection.BeginTransaction();

                OnUpgradeDatabase(currentVersion, newVersion);
                StoreDatabaseVersion(newVersion);

                mConnection.Commit();
            }
            catch (SQLiteException)
            {
                // Both catch blocks roll back and rethrow with a bare throw, which keeps the
                // original stack trace.
                mConnection.Rollback();

                throw;
            }
            catch (Exception)
            {
                mConnection.Rollback();

                throw;
            }
        }
        /// <summary>
        /// Chooses its work from newVersion alone. The conditions exclude each other, so each call
        /// runs at most one block. A newVersion outside 2 to 7 does nothing here, yet
        /// UpgradeDatabase still stores it. A new version needs its own block here and a matching
        /// higher bound in the loop in GetConnection.
        /// </summary>
        protected virtual void OnUpgradeDatabase(uint currentVersion, uint newVersion)
        {
            if (newVersion == 2)
            {
                // tables
                mConnection.CreateTable<EntityPlannedWork>();
            }
            if (newVersion == 3)
            {
                // tables
                mConnection.CreateTable<EntityTenantDetail>();
            }
            // Steps 4 and 5 both call AlterTable with the current EntityAddress mapping. Whichever
            // runs first adds every column the table lacks, and the later call adds only what is
            // still missing, often nothing.
            if (newVersion == 4)
            {
                // tables
                mConnection.CreateTable<EntityLookupAssignToIXDAZO>();
                mConnection.CreateTable<EntityLookupAttributeIXDAZO>();
                mConnection.CreateTable<EntityLookupValueIXDAZO>();

                // alter tables
                mConnection.AlterTable<EntityAddress>();
            }
            if (newVersion == 5)
            {
                // alter tables
                mConnection.AlterTable<EntityAddress>();
            }
            // Step 6 creates the location, group and attribute tables that step 7 fills, so step 7
            // must run after it.
            if (newVersion == 6)
            {
                // tables
                mConnection.CreateTable<EntityPropertyAttribute>();
                mConnection.CreateTable<EntityWork>();
                mConnection.CreateTable<EntityLocation>();
                mConnection.CreateTable<EntityLocationGroup>();
                mConnection.CreateTable<EntityPropertyLocation>();
                mConnection.CreateTable<EntityLookupAttribute>();
                mConnection.CreateTable<EntityLookupValue>();
                mConnection.CreateTable<EntityLookupRate>();
                mConnection.CreateTable<EntityTranslation>();
            }
            // Step 7 only inserts rows, inside the same transaction that records version 7.
            if (newVersion == 7)
            {
                // lookups
                FillLookupTables_Survey();
            }
        }

        /// <summary>
        /// The survey lookups that AddressPage and CopyPage read and nothing downloads: the
        /// "Survey Type" location group with its locations, and the survey's own attributes.
        /// </summary>
        protected void FillLookupTables_Survey()
        {
            // The group is inserted before its locations because each location reads objGroup.Id,
            // which holds the group's key only once the insert has assigned it.
            EntityLocationGroup objGroup = new EntityLocationGroup { Name = "Survey Type", IsMobile = true };
            mConnection.Insert(objGroup);
            foreach (string strName in new[] { "Full Survey", "Cloned", "Sample Survey" })
            {
                mConnection.Insert(new EntityLocation { Name = strName, Group_Id = objGroup.Id });
            }

            string[] strAttributes = { "Survey Date", "Consultant Name", "Surveyor Name", "Surveyor Notes", "Cloned From" };
            // Ids come from each name's 1-based position: Id 1 is "Survey Date" and Id 5 is
            // "Cloned From". Reordering the array changes which name each Id holds.
            for (int intId = 1; intId <= strAttributes.Length; intId++)
            {
                mConnection.Insert(new EntityLookupAttribute { Id = intId, Name = strAttributes[intId - 1] });
            }
        }

        /// <summary>
        /// Opens the connection, reads the stored version, and brings the schema up to 7 step by
        /// step. A missing row or a version below 1 is treated as a new database and built at
        /// version 1 first.
        /// </summary>
        private void GetConnection()
        {
            // Stays 1 when the database is created below, so a new file runs every step from 2 to
            // 7.
            uint dbVersion = 1;

            this.ConnectionOpen();
            // Creating the version table first gives Find a table to read on a fresh file.
            mConnection.CreateTable<EntityVersion>();

            var ver = mConnection.Find<EntityVersion>(f => f.Id == 1);
            if (ver == null || ver.Version < 1)
            {
                // After a new database is built, dbVersion keeps its starting value of 1.
                CreateDatabase(1);
            }
            else
            {
                dbVersion = ver.Version;
            }

            // The loop runs no steps when the stored version is already 7 or higher. For example,
            // a stored 5 runs the 5 to 6 step and then the 6 to 7 step.
            for (uint nextVersion = dbVersion + 1; nextVersion <= 7; nextVersion++)
            {
                // Each call gets a consecutive pair, such as 6 and 7. A step that throws ends the
                // loop, and the stored version stays at the last committed step.
                UpgradeDatabase(nextVersion - 1, nextVersion);
            }

        }
    }
}
