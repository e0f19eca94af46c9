/*
 * Seeds the database with fixed sample data through the sqlite-net connection held in mConnection.
 * FillAddressTable_TEST inserts one hundred EntityAddress rows in four blocks, and the blocks
 * differ in ProjectId, in the UPRN pattern and in which address lines are filled.
 * FillDataTables_TEST_IXDAZO then reads the address table back ordered by Id and adds six
 * EntityWorkIXDAZO rows for each of the first forty addresses, linking each work row to its
 * address by UPRN. The work fill reads whatever addresses are already stored, so the address fill
 * must run first. Only the work fill wraps its inserts in TransStart and TransEnd; the address
 * fill runs each Insert as its own statement.
 */
using System;
using System.Linq;
using SQLite;
using DralaVio.Access.Entities;

/* ######################## NOTES ##########################
 * FOR SQL LITE NAMING DETAILS WHEN CHANGING FIELDS
 * ---------------------------------------------------------
 * http://sqlite-net.codeplex.com/SourceControl/changeset/17bfc02f1ca4a638036ec4883bb9bea36ec90f80
 * This patch makes TableMapping.Column.Name and
 * TableMapping.Column.PropertyName not end in an underscore.
 *
 * It also uses the attribute [Column("name")] their name to
 * derive the DatabaseName.
 * _____________________________________________________________
 * 
 */
 namespace DralaVio.Access
 {
    partial class DralaVioDatabase : IDisposable
    {
        /// <summary>
        /// Inserts 100 addresses, one Insert call per row and with no transaction around them: 40
        /// in Set 1, 10 in Set 2, 10 in Set 3 and 40 in Set 4. Every UPRN used here is distinct,
        /// which matters because the work rows join to addresses on UPRN alone. Nothing here checks
        /// for rows that already exist, so a second call inserts the same UPRNs again unless the
        /// table mapping rejects them. Id is never set here, so the Id order that the work fill
        /// depends on comes from how the table assigns it.
        /// </summary>
        protected void FillAddressTable_TEST()
        {
            // Set 1 - addresses for school events

            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "1 Bolton Road", Address2 = "Pendlebury", Address3 = "Swinton", Address4 = "Manchester", Postcode = "M27 8UX", UPRN = "TEST1", Safeguard = true });
            // The row just above is the only one in the whole method with Safeguard true, so
            // exactly one safeguarded address exists after this method runs. Set 1 runs from TEST1
            // to TEST40, with ProjectId 1 on every row.
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "2 Bolton Road", Address2 = "Pendlebury", Address3 = "Swinton", Address4 = "Manchester", Postcode = "M27 8UX", UPRN = "TEST2", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "3 Bolton Road", Address2 = "Pendlebury", Address3 = "Swinton", Address4 = "Manchester", Postcode = "M27 8UX", UPRN = "TEST3", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "4 Bolton Road", Address2 = "Pendlebury", Address3 = "Swinton", Address4 = "Manchester", Postcode = "M27 8UX", UPRN = "TEST4", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "5 Bolton Road", Address2 = "Pendlebury", Address3 = "Swinton", Address4 = "Manchester", Postcode = "M27 8UX", UPRN = "TEST5", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "6 Bolton Road", Address2 = "Pendlebury", Address3 = "Swinton", Address4 = "Manchester", Postcode = "M27 8UX", UPRN = "TEST6", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "7 Bolton Road", Address2 = "Pendlebury", Address3 = "Swinton", Address4 = "Manchester", Postcode = "M27 8UX", UPRN = "TEST7", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "8 Bolton Road", Address2 = "Pendlebury", Address3 = "Swinton", Address4 = "Manchester", Postcode = "M27 8UX", UPRN = "TEST8", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "9 Bolton Road", Address2 = "Pendlebury", Address3 = "Swinton", Address4 = "Manchester", Postcode = "M27 8UX", UPRN = "TEST9", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "10 Bolton Road", Address2 = "Pendlebury", Address3 = "Swinton", Address4 = "Manchester", Postcode = "M27 8UX", UPRN = "TEST10", Safeguard = false });

            // In this block and the two blocks after it, only Address1 to Address3 are assigned
            // and Address4 is left at whatever default the entity gives it. Only the first block
            // of Set 1 fills all four lines.
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "1 Manchester Road", Address2 = "Tyldesley", Address3 = "Manchester", Postcode = "M29 8EZ", UPRN = "TEST11", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "2 Manchester Road", Address2 = "Tyldesley", Address3 = "Manchester", Postcode = "M29 8EZ", UPRN = "TEST12", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "3 Manchester Road", Address2 = "Tyldesley", Address3 = "Manchester", Postcode = "M29 8EZ", UPRN = "TEST13", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "4 Manchester Road", Address2 = "Tyldesley", Address3 = "Manchester", Postcode = "M29 8EZ", UPRN = "TEST14", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "5 Manchester Road", Address2 = "Tyldesley", Address3 = "Manchester", Postcode = "M29 8EZ", UPRN = "TEST15", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "6 Manchester Road", Address2 = "Tyldesley", Address3 = "Manchester", Postcode = "M29 8EZ", UPRN = "TEST16", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "7 Manchester Road", Address2 = "Tyldesley", Address3 = "Manchester", Postcode = "M29 8EZ", UPRN = "TEST17", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "8 Manchester Road", Address2 = "Tyldesley", Address3 = "Manchester", Postcode = "M29 8EZ", UPRN = "TEST18", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "9 Manchester Road", Address2 = "Tyldesley", Address3 = "Manchester", Postcode = "M29 8EZ", UPRN = "TEST19", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "10 Manchester Road", Address2 = "Tyldesley", Address3 = "Manchester", Postcode = "M29 8EZ", UPRN = "TEST20", Safeguard = false });

            // Third block of ten in Set 1, covering TEST21 to TEST30. Its fields are shaped
            // exactly like the block before it: three address lines, a postcode and ProjectId 1.
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "1 Liverpool Road", Address2 = "Eccles", Address3 = "Manchester", Postcode = "M30 9ET", UPRN = "TEST21", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "2 Liverpool Road", Address2 = "Eccles", Address3 = "Manchester", Postcode = "M30 9ET", UPRN = "TEST22", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "3 Liverpool Road", Address2 = "Eccles", Address3 = "Manchester", Postcode = "M30 9ET", UPRN = "TEST23", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "4 Liverpool Road", Address2 = "Eccles", Address3 = "Manchester", Postcode = "M30 9ET", UPRN = "TEST24", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "5 Liverpool Road", Address2 = "Eccles", Address3 = "Manchester", Postcode = "M30 9ET", UPRN = "TEST25", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "6 Liverpool Road", Address2 = "Eccles", Address3 = "Manchester", Postcode = "M30 9ET", UPRN = "TEST26", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "7 Liverpool Road", Address2 = "Eccles", Address3 = "Manchester", Postcode = "M30 9ET", UPRN = "TEST27", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "8 Liverpool Road", Address2 = "Eccles", Address3 = "Manchester", Postcode = "M30 9ET", UPRN = "TEST28", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "9 Liverpool Road", Address2 = "Eccles", Address3 = "Manchester", Postcode = "M30 9ET", UPRN = "TEST29", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "10 Liverpool Road", Address2 = "Eccles", Address3 = "Manchester", Postcode = "M30 9ET", UPRN = "TEST30", Safeguard = false });

            // Last block of Set 1, ending at TEST40. If Ids follow insertion order and the table
            // was empty beforehand, these forty Set 1 rows are the ones FillDataTables_TEST_IXDAZO
            // picks when it takes the first forty addresses by Id.
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "1 Wigan Road", Address2 = "Atherton", Address3 = "Manchester", Postcode = "M29 9EE", UPRN = "TEST31", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "2 Wigan Road", Address2 = "Atherton", Address3 = "Manchester", Postcode = "M29 9EE", UPRN = "TEST32", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "3 Wigan Road", Address2 = "Atherton", Address3 = "Manchester", Postcode = "M29 9EE", UPRN = "TEST33", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "4 Wigan Road", Address2 = "Atherton", Address3 = "Manchester", Postcode = "M29 9EE", UPRN = "TEST34", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "5 Wigan Road", Address2 = "Atherton", Address3 = "Manchester", Postcode = "M29 9EE", UPRN = "TEST35", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "6 Wigan Road", Address2 = "Atherton", Address3 = "Manchester", Postcode = "M29 9EE", UPRN = "TEST36", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "7 Wigan Road", Address2 = "Atherton", Address3 = "Manchester", Postcode = "M29 9EE", UPRN = "TEST37", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "8 Wigan Road", Address2 = "Atherton", Address3 = "Manchester", Postcode = "M29 9EE", UPRN = "TEST38", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "9 Wigan Road", Address2 = "Atherton", Address3 = "Manchester", Postcode = "M29 9EE", UPRN = "TEST39", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "10 Wigan Road", Address2 = "Atherton", Address3 = "Manchester", Postcode = "M29 9EE", UPRN = "TEST40", Safeguard = false });

            // Set 2 - addresses for Failed_Attempt events

            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "11 Bolton Road", Address2 = "Pendlebury", Postcode = "M27 8UX", UPRN = "TEST51", Safeguard = false });
            // Set 2 numbers its UPRNs from TEST51 to TEST60, so the numbering skips from TEST40
            // straight to TEST51. These rows set only Address1, Address2 and Postcode and still
            // use ProjectId 1. Under insertion-order Ids they fall after the forty addresses that
            // receive work rows, so they get none.
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "12 Bolton Road", Address2 = "Pendlebury", Postcode = "M27 8UX", UPRN = "TEST52", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "13 Bolton Road", Address2 = "Pendlebury", Postcode = "M27 8UX", UPRN = "TEST53", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "14 Bolton Road", Address2 = "Pendlebury", Postcode = "M27 8UX", UPRN = "TEST54", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "15 Bolton Road", Address2 = "Pendlebury", Postcode = "M27 8UX", UPRN = "TEST55", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "16 Bolton Road", Address2 = "Pendlebury", Postcode = "M27 8UX", UPRN = "TEST56", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "17 Bolton Road", Address2 = "Pendlebury", Postcode = "M27 8UX", UPRN = "TEST57", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "18 Bolton Road", Address2 = "Pendlebury", Postcode = "M27 8UX", UPRN = "TEST58", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "19 Bolton Road", Address2 = "Pendlebury", Postcode = "M27 8UX", UPRN = "TEST59", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 1, Address1 = "20 Bolton Road", Address2 = "Pendlebury", Postcode = "M27 8UX", UPRN = "TEST60", Safeguard = false });
            
            // Set 3 - addresses for Failed_Appointment events

            mConnection.Insert(new EntityAddress { ProjectId = 3, Address1 = "53 Barons Road", Address2 = "", Address3 = "Wrexham", Postcode = "LL13 8HB", UPRN = "DW|00311|00053", Safeguard = false });

            // Set 3 is the only block with ProjectId 3. Its rows set Address2 to an empty string
            // instead of leaving it unassigned, so queries that test for null and queries that
            // test for empty treat these rows differently from those in Sets 1, 2 and 4. Its UPRNs
            // use a pipe-separated form and not the TEST prefix, so code that filters on that
            // prefix will not match them.
            mConnection.Insert(new EntityAddress { ProjectId = 3, Address1 = "114 Benjamin Road", Address2 = "", Address3 = "Wrexham", Postcode = "LL13 8EG", UPRN = "DW|00389|00114", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 3, Address1 = "116 Benjamin Road", Address2 = "", Address3 = "Wrexham", Postcode = "LL13 8EG", UPRN = "DW|00389|00116", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 3, Address1 = "122 Benjamin Road", Address2 = "", Address3 = "Wrexham", Postcode = "LL13 8EG", UPRN = "DW|00389|00122", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 3, Address1 = "128 Benjamin Road", Address2 = "", Address3 = "Wrexham", Postcode = "LL13 8EG", UPRN = "DW|00389|00128", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 3, Address1 = "134 Benjamin Road", Address2 = "", Address3 = "Wrexham", Postcode = "LL13 8EG", UPRN = "DW|00389|00134", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 3, Address1 = "136 Benjamin Road", Address2 = "", Address3 = "Wrexham", Postcode = "LL13 8EG", UPRN = "DW|00389|00136", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 3, Address1 = "140 Benjamin Road", Address2 = "", Address3 = "Wrexham", Postcode = "LL13 8EG", UPRN = "DW|00389|00140", Safeguard = false });

            // The last two rows of Set 3, bringing it to ten rows. They follow the same field
            // pattern as the rows above: ProjectId 3, an empty Address2, Address3 and a
            // pipe-separated UPRN.
            mConnection.Insert(new EntityAddress { ProjectId = 3, Address1 = "1 Colwyn Road", Address2 = "", Address3 = "Wrexham", Postcode = "LL13 8ET", UPRN = "DW|01483|00001", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 3, Address1 = "3 Colwyn Road", Address2 = "", Address3 = "Wrexham", Postcode = "LL13 8ET", UPRN = "DW|01483|00003", Safeguard = false });

            // Set 4 - addresses for Incomplete events

            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "11 Manchester Road", Address2 = "Tyldesley", Postcode = "M29 8EZ", UPRN = "TEST61", Safeguard = false });
            // Set 4 uses ProjectId 2 and covers TEST61 to TEST100 in four blocks of ten. Like Set
            // 2, it fills only Address1, Address2 and Postcode. Under insertion-order Ids none of
            // these rows falls in the first forty, so none gets work rows.
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "12 Manchester Road", Address2 = "Tyldesley", Postcode = "M29 8EZ", UPRN = "TEST62", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "13 Manchester Road", Address2 = "Tyldesley", Postcode = "M29 8EZ", UPRN = "TEST63", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "14 Manchester Road", Address2 = "Tyldesley", Postcode = "M29 8EZ", UPRN = "TEST64", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "15 Manchester Road", Address2 = "Tyldesley", Postcode = "M29 8EZ", UPRN = "TEST65", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "16 Manchester Road", Address2 = "Tyldesley", Postcode = "M29 8EZ", UPRN = "TEST66", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "17 Manchester Road", Address2 = "Tyldesley", Postcode = "M29 8EZ", UPRN = "TEST67", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "18 Manchester Road", Address2 = "Tyldesley", Postcode = "M29 8EZ", UPRN = "TEST68", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "19 Manchester Road", Address2 = "Tyldesley", Postcode = "M29 8EZ", UPRN = "TEST69", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "20 Manchester Road", Address2 = "Tyldesley", Postcode = "M29 8EZ", UPRN = "TEST70", Safeguard = false });

            // Second block of Set 4, covering TEST71 to TEST80. It has the same field layout and
            // ProjectId 2.
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "11 Liverpool Road", Address2 = "Eccles", Postcode = "M30 9ET", UPRN = "TEST71", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "12 Liverpool Road", Address2 = "Eccles", Postcode = "M30 9ET", UPRN = "TEST72", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "13 Liverpool Road", Address2 = "Eccles", Postcode = "M30 9ET", UPRN = "TEST73", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "14 Liverpool Road", Address2 = "Eccles", Postcode = "M30 9ET", UPRN = "TEST74", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "15 Liverpool Road", Address2 = "Eccles", Postcode = "M30 9ET", UPRN = "TEST75", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "16 Liverpool Road", Address2 = "Eccles", Postcode = "M30 9ET", UPRN = "TEST76", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "17 Liverpool Road", Address2 = "Eccles", Postcode = "M30 9ET", UPRN = "TEST77", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "18 Liverpool Road", Address2 = "Eccles", Postcode = "M30 9ET", UPRN = "TEST78", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "19 Liverpool Road", Address2 = "Eccles", Postcode = "M30 9ET", UPRN = "TEST79", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "20 Liverpool Road", Address2 = "Eccles", Postcode = "M30 9ET", UPRN = "TEST80", Safeguard = false });

            // Third block of Set 4, covering TEST81 to TEST90.
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "11 Wigan Road", Address2 = "Atherton", Postcode = "M29 9EE", UPRN = "TEST81", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "12 Wigan Road", Address2 = "Atherton", Postcode = "M29 9EE", UPRN = "TEST82", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "13 Wigan Road", Address2 = "Atherton", Postcode = "M29 9EE", UPRN = "TEST83", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "14 Wigan Road", Address2 = "Atherton", Postcode = "M29 9EE", UPRN = "TEST84", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "15 Wigan Road", Address2 = "Atherton", Postcode = "M29 9EE", UPRN = "TEST85", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "16 Wigan Road", Address2 = "Atherton", Postcode = "M29 9EE", UPRN = "TEST86", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "17 Wigan Road", Address2 = "Atherton", Postcode = "M29 9EE", UPRN = "TEST87", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "18 Wigan Road", Address2 = "Atherton", Postcode = "M29 9EE", UPRN = "TEST88", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "19 Wigan Road", Address2 = "Atherton", Postcode = "M29 9EE", UPRN = "TEST89", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "20 Wigan Road", Address2 = "Atherton", Postcode = "M29 9EE", UPRN = "TEST90", Safeguard = false });

            // Final block, ending at TEST100, the highest TEST number here. UPRN is a string, so
            // ordinal sorting puts TEST100 before TEST11 and TEST2. Any check that orders by UPRN
            // sees a different sequence than ordering by Id gives.
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "11 Leigh Road", Address2 = "Warrington", Postcode = "WA1 1BE", UPRN = "TEST91", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "12 Leigh Road", Address2 = "Warrington", Postcode = "WA1 1BE", UPRN = "TEST92", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "13 Leigh Road", Address2 = "Warrington", Postcode = "WA1 1BE", UPRN = "TEST93", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "14 Leigh Road", Address2 = "Warrington", Postcode = "WA1 1BE", UPRN = "TEST94", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "15 Leigh Road", Address2 = "Warrington", Postcode = "WA1 1BE", UPRN = "TEST95", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "16 Leigh Road", Address2 = "Warrington", Postcode = "WA1 1BE", UPRN = "TEST96", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "17 Leigh Road", Address2 = "Warrington", Postcode = "WA1 1BE", UPRN = "TEST97", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "18 Leigh Road", Address2 = "Warrington", Postcode = "WA1 1BE", UPRN = "TEST98", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "19 Leigh Road", Address2 = "Warrington", Postcode = "WA1 1BE", UPRN = "TEST99", Safeguard = false });
            mConnection.Insert(new EntityAddress { ProjectId = 2, Address1 = "20 Leigh Road", Address2 = "Warrington", Postcode = "WA1 1BE", UPRN = "TEST100", Safeguard = false });
        }

        /// <summary>
        /// For each address among the first forty by Id, adds six EntityWorkIXDAZO rows that share
        /// that address's UPRN. The result is 240 work rows when at least forty addresses exist,
        /// and six per address when there are fewer. With an empty address table nothing is
        /// inserted, but TransStart and TransEnd still run. Each work row gets ProjectId 1 whatever
        /// ProjectId its address has. Per address, the six TotalCost values sum to 395.24 + 474.51
        /// + 408.70 + 128.60 + 116.22 + 1326.48 = 2849.75, which makes 113,990.00 over forty
        /// addresses, less any float rounding.
        /// </summary>
        protected void FillDataTables_TEST_IXDAZO()
        {
            // Add works on first fourty addresses

            int count = 1;
            // TransStart sits inside the try, so the finally block calls TransEnd even if
            // TransStart itself throws, as well as when any Insert in the loop throws.
            try
            {
                // Every insert below runs between this call and the TransEnd in the finally block.
                // The address query is also issued after this point.
                TransStart();

                // need to iterate over addresses retrieved with ORDER BY, to be consistent
                foreach (EntityAddress address in mConnection.Table<EntityAddress>().OrderBy(o => o.Id).ToList<EntityAddress>())
                {
                    // ToList reads every address into memory before the first work row is
                    // inserted, so the query is finished before writes to the other table begin.
                    // The loop has no break, so it keeps walking every remaining address after the
                    // forty-first and simply does nothing with them. For example, at address 41
                    // count is 41, the test fails, and count never changes again.
                    if (count <= 40)
                    {
                        // These rows are tied to the address only through UPRN. ProjectId is fixed
                        // at 1 and is not copied from the address. AdjustedQuantity starts at 0,
                        // Status at 0 and Comments at an empty string instead of null.
                        mConnection.Insert(new EntityWorkIXDAZO { ProjectId = 1, ComponentId = "322101", UPRN = address.UPRN, Quantity = 1.0f, AdjustedQuantity = 0.0f, TotalCost = 395.24f, Status = 0, Comments = "" });
                        // Second of the six rows, with Quantity 1 and TotalCost 474.51. It is
                        // built the same way as the first row: same UPRN, ProjectId 1 and zeroed
                        // AdjustedQuantity and Status.
                        mConnection.Insert(new EntityWorkIXDAZO { ProjectId = 1, ComponentId = "322103", UPRN = address.UPRN, Quantity = 1.0f, AdjustedQuantity = 0.0f, TotalCost = 474.51f, Status = 0, Comments = "" });
                        // TotalCost is stored as the literal given and is not computed from
                        // Quantity here. With Quantity 10 and 408.70, any code that derives a
                        // per-unit figure gets 40.87.
                        mConnection.Insert(new EntityWorkIXDAZO { ProjectId = 1, ComponentId = "305701", UPRN = address.UPRN, Quantity = 10.0f, AdjustedQuantity = 0.0f, TotalCost = 408.70f, Status = 0, Comments = "" });
                        // Quantity 5 with TotalCost 128.60, so a per-unit figure derived from
                        // these fields would be 25.72.
                        mConnection.Insert(new EntityWorkIXDAZO { ProjectId = 1, ComponentId = "335091", UPRN = address.UPRN, Quantity = 5.0f, AdjustedQuantity = 0.0f, TotalCost = 128.60f, Status = 0, Comments = "" });
                        // Fifth row, with Quantity 1 and TotalCost 116.22. It has the same zeroed
                        // AdjustedQuantity and Status as the other five rows.
                        mConnection.Insert(new EntityWorkIXDAZO { ProjectId = 1, ComponentId = "371047", UPRN = address.UPRN, Quantity = 1.0f, AdjustedQuantity = 0.0f, TotalCost = 116.22f, Status = 0, Comments = "" });
                        // The largest cost of the six, 1326.48 for Quantity 6. On its own it is
                        // close to half of the 2849.75 total for each address.
                        mConnection.Insert(new EntityWorkIXDAZO { ProjectId = 1, ComponentId = "310301", UPRN = address.UPRN, Quantity = 6.0f, AdjustedQuantity = 0.0f, TotalCost = 1326.48f, Status = 0, Comments = "" });
                        // count rises only inside the branch. After exactly forty addresses have
                        // each had their six rows, count is 41 and every later address is skipped.
                        count++;
                    }
                }
            }
            finally 
            {
                // Runs whether the loop finishes, stops partway because an Insert failed, or never
                // starts. Inserts made before a failure are therefore still followed by TransEnd.
                TransEnd();
            }

        }
    }
 }
