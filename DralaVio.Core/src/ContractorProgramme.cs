/*
 * Applies a list of programme dates to one project's appointments in the local database, using the
 * caller's shared connection. ImportDates loads the project's addresses and existing appointments
 * keyed by UPRN, then handles each date in one of three ways. It moves an existing appointment,
 * creates an "Am" appointment for a known address without one, or logs and skips an unknown UPRN.
 * AppointmentWrapper carries an appointment row joined with its address's UPRN and turns it back
 * into an entity for saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core.Transfer;

namespace DralaVio.Core
{
    class ContractorProgramme
    {
        public int ProjectId { get; private set; }

        public ContractorProgramme(int projectId)
        {
            this.ProjectId = projectId;
        }

        public void ImportDates(LifespanSharedConnection connection, IList<TransferProgramme> dates)
        {
            var apptAccess = LifespanTableAccess<EntityAppointment>.Create(connection);
            var simpleAccess = LifespanSimpleDatabaseAccess.Create(connection);

            // Maps UPRN to address Id; ToDictionary throws if two addresses in the project share a
            // UPRN.
            Dictionary<string, int> existingAddresses = simpleAccess.ReadIntoList<EntityAddress>(
                "SELECT * FROM Address WHERE ProjectId = " + this.ProjectId).
                ToDictionary(k => k.UPRN, v => v.Id);
            // Several appointments for one UPRN are reduced to the first returned, so only that
            // one is moved.
            Dictionary<string, AppointmentWrapper> existingAppointments = simpleAccess.ReadIntoList<AppointmentWrapper>(
                "SELECT A.*, AD.UPRN FROM Appointment A INNER JOIN Address AD ON A.PropertyId = AD.Id WHERE AD.ProjectId = " + this.ProjectId).
                GroupBy(k => k.UPRN).ToDictionary(g => g.Key, g => g.First());

            //Match appointments to UPRNs
            foreach (var date in dates)
            {
                //Update existing
                if (existingAppointments.ContainsKey(date.UPRN))
                {
                    var existingAppt = existingAppointments[date.UPRN];
                    // Only the date changes here; ToEntity also stamps LastSyncDate with the
                    // current time.
                    existingAppt.AppointmentDate = date.Start;
                    apptAccess.Update(existingAppt.ToEntity());
                }
                else if (existingAddresses.ContainsKey(date.UPRN))
                {
                    //Create new
                    EntityAppointment newAppt = new EntityAppointment()
                    {
                        PropertyId = existingAddresses[date.UPRN],
                        AmPm = "Am",
                        AmPmNumber = 0,
                        AppointmentDate = date.Start,
                        LastSyncDate = DateTime.Now,
                        Visited = false
                    };

                    // The dictionaries are not updated inside the loop, so two dates for the same
                    // address without an appointment insert two appointments.
                    apptAccess.Insert(newAppt);
                }
                else
                {
                    LifespanLogger.Info("Skipping appointment for UPRN '" + date.UPRN + "'.  Address not found.");
                }
            }
        }

        /// <summary>
        /// Row shape for the joined query: appointment columns plus the address UPRN used as the
        /// dictionary key.
        /// </summary>
        public class AppointmentWrapper
        {
            public int AppointmentId { get; set; }
            public int PropertyId { get; set; }
            public DateTime AppointmentDate { get; set; }
            public string AmPm { get; set; }
            public int AmPmNumber { get; set; }
            public bool Visited { get; set; }
            public string UPRN { get; set; }

            public DateTime LastSyncDate { get; set; }
            public DateTime ModifiedOn { get; set; }

            /// <summary>
            /// Copies every field but UPRN, replacing the loaded LastSyncDate with the current time
            /// and keeping ModifiedOn as read.
            /// </summary>
            public EntityAppointment ToEntity()
            {
                var appt = new EntityAppointment()
                {
                    AppointmentId = this.AppointmentId,
                    PropertyId = this.PropertyId,
                    AppointmentDate = this.AppointmentDate,
                    AmPm = this.AmPm,
                    AmPmNumber = this.AmPmNumber,
                    Visited = this.Visited,
                    LastSyncDate = DateTime.Now,
                    ModifiedOn = this.ModifiedOn
                };
                return appt;
            }
        }
    }
}
