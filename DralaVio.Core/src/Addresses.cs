/*
 * Loads property addresses for the current project and adds display strings to each one: a summary
 * of which survey sections hold data, and the appointment and visit status. A single shared
 * instance is created lazily and reached through Current. GetAll and the public Compute* wrappers
 * first open a set of table accessors with Compute_Start, then run the private Compute_* helpers
 * against them, and finally close them with Compute_End, so the helpers only work between those
 * two calls. GetForProject and ImportAddresses can work on a shared connection, and the import
 * matches incoming addresses to stored ones by UPRN, updating the matches and creating the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core.Modules;
using DralaVio.Core.Transfer;

namespace DralaVio.Core
{
    public class Addresses
    {
        /// <summary>
        /// These nine accessors are shared by the Compute_* helpers: Compute_Start opens them and
        /// Compute_End closes and clears them, so they are null outside that window.
        /// </summary>
        private LifespanTableAccess<EntityPreEntry> objAccessPE;			// survey progress detection
		private LifespanTableAccess<EntityTenantProfile> objAccessTP;	// survey progress detection
		private LifespanTableAccess<EntityTenantChoiceKB> objAccessTCKB;	// survey progress detection
		private LifespanTableAccess<EntityWhiteGoods> objAccessWG;		// survey progress detection
		private LifespanTableAccess<EntityDisabledAdaptations> objAccessDA;	// survey progress detection
		private LifespanTableAccess<EntityWorkIXDAZO> objAccessSOR;			// survey progress detection
		private LifespanTableAccess<EntityPropertyInformationIXDAZO> objAccessSOR_PI;	// survey progress detection
		private LifespanTableAccess<EntityAttachment> objAccessAttachment;	// survey progress detection
		private LifespanTableAccess<EntityAppointment> objAccessAppt;	// survey progress detection

        /// <summary>
        /// Set only by the Current getter, on its first read, and reused by every later read.
        /// </summary>
        private static Addresses mInstance;
        public static Addresses Current
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new Addresses();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Looks up one address row by id and wraps it in an Address; returns null when the
        /// accessor's Get gives null. The accessor's connection is closed as soon as the lookup is
        /// done.
        /// </summary>
        public Address GetSelected(int intPropertyId = 0)
        {
            // select property
            EntityAddress objEA;
            Address obj = null;
            LifespanTableAccess<EntityAddress> objAccess = LifespanTableAccess<EntityAddress>.Create();

            objEA = objAccess.Get(intPropertyId);
            objAccess.CloseConnection();
            if (objEA != null)
            {
                obj = new Address(objEA);
            }

            return obj;
        }

        /// <summary>
        /// Builds the address list shown to the user, filtered by strCriteria and filled in
        /// according to the General display flags. Compute_Start must run first because the
        /// appointment branch reads objAccessAppt and every computed field uses the Compute_*
        /// helpers; Compute_End closes those accessors at the end.
        /// </summary>
        public IList<Address> GetAll(string strCriteria = null)
        {
            LifespanTableAccess<EntityAddress> objAccess = LifespanTableAccess<EntityAddress>.Create();
            List<Address> list = new List<Address>();
            Compute_Start();

            if (General.AddressListShowSchedule == true)
            {
                // OrderBy is stable, so the second OrderBy makes AppointmentDate the primary key
                // and keeps the AmPmNumber order within one date: two appointments on the same
                // date with numbers 2 and 1 come out with 1 first.
                var lstAppts = objAccessAppt.GetAll().OrderBy(o => o.AmPmNumber).OrderBy(o => o.AppointmentDate).ToList();

                // This branch walks appointments rather than addresses, so only properties that
                // have an appointment are listed, in appointment order, and a property with
                // several appointments is listed once per appointment.
                for (int n = 0; n < lstAppts.Count; n++)
                {
                    var appt = lstAppts[n];
                    int intPropertyId = appt.PropertyId;
                    Address objEA = new Address(objAccess.Get(intPropertyId));
                    string strUPRN = objEA.UPRN;

                    // criteria of addresses (current project only)
                    bool fltrResult;
                    // The appointment list is not limited by project, so addresses from other
                    // projects are dropped here.
                    if (objEA.ProjectId == General.ProjectId)
                    {
                        // An empty or whitespace criteria keeps every address; otherwise the match
                        // is a case-sensitive substring test on either the UPRN or the formatted
                        // address, chosen by AddressListSearchUPRN. For example, criteria "12"
                        // keeps UPRN "1012" when searching by UPRN.
                        if (string.IsNullOrWhiteSpace(strCriteria))
                        {
                            fltrResult = true;
                        }
                        else if (General.AddressListSearchUPRN == true)
                        {
                            fltrResult = objEA.UPRN.Contains(strCriteria);
                        }
                        else
                        {
                            fltrResult = objEA.FormattedAddress.Contains(strCriteria);
                        }
                    }
                    else
                    {
                        fltrResult = false;
                    }

                    if (fltrResult)
                    {
                        // show statistics
                        if (General.AddressListShowStats == true)
                        {
                            objEA.Statistics = Compute_Statistics(intPropertyId, strUPRN);
                        }
                        else
                        {
                            objEA.Statistics = "";
                        }

                        // show appointment
                        if (General.AddressListShowSchedule == true)
                        {
                            // Each of these four helpers runs its own appointment query for the
                            // property; Scheduled and NotScheduled are complementary, and so are
                            // Visited and NotVisited when an appointment exists.
                            objEA.AppointmentTime_Scheduled = Compute_AppointmentTime_Scheduled(intPropertyId);
                            objEA.AppointmentTime_NotScheduled = Compute_AppointmentTime_NotScheduled(intPropertyId);
                            objEA.Visited = Compute_Visited(intPropertyId);
                            objEA.NotVisited = Compute_NotVisited(intPropertyId);
                        }
                        else
                        {
                            objEA.AppointmentTime_Scheduled = "";
                            objEA.AppointmentTime_NotScheduled = "";
                            objEA.Visited = "";
                            objEA.NotVisited = "";
                        }

                        list.Add(objEA);
                    }
                }
            }
            else
            {
                // extract existing addresses
                // default: display all addresses in ID ascending order

                IList<EntityAddress> lstUnfilteredAddressList = objAccess.Find(f => f.ProjectId == General.ProjectId).OrderBy(o => o.Id).ToList();
                // In the default branch the project filter runs in the query and rows come back
                // sorted by Id, so addresses without appointments are included too.
                for (int n = 0; n <= lstUnfilteredAddressList.Count - 1; n++)
                {
                    EntityAddress obj = lstUnfilteredAddressList[n];

				    int intPropertyId = obj.Id;
                    Address objEA = new Address(obj);
                    string strUPRN = objEA.UPRN;

                    // criteria of addresses
                    bool fltrResult;
                    if (string.IsNullOrWhiteSpace(strCriteria))
                    {
                        fltrResult = true;
                    }
                    else if (General.AddressListSearchUPRN == true)
                    {
                        fltrResult = objEA.UPRN.Contains(strCriteria);
                    }
                    else
                    {
                        fltrResult = objEA.FormattedAddress.Contains(strCriteria);
                    }

                    if (fltrResult)
                    {
                        // show statistics
                        if (General.AddressListShowStats == true)
                        {
                            objEA.Statistics = Compute_Statistics(intPropertyId, strUPRN);
                        }
                        else
                        {
                            objEA.Statistics = "";
                        }

                        // show appointment
                        if (General.AddressListShowAppointments == true)
                        {
                            // This branch is gated by AddressListShowAppointments, a different
                            // flag from AddressListShowSchedule, which chooses between the two
                            // branches.
                            objEA.AppointmentTime_Scheduled = Compute_AppointmentTime_Scheduled(intPropertyId);
                            objEA.AppointmentTime_NotScheduled = Compute_AppointmentTime_NotScheduled(intPropertyId);
                            objEA.Visited = Compute_Visited(intPropertyId);
                            objEA.NotVisited = Compute_NotVisited(intPropertyId);
                        }
                        else
                        {
                            objEA.AppointmentTime_Scheduled = "";
                            objEA.AppointmentTime_NotScheduled = "";
                            objEA.Visited = "";
                            objEA.NotVisited = "";
                        }

                        list.Add(objEA);
                    }
                }

            }

            // objAccess is closed only here, after both branches, because both read addresses
            // through it inside their loops.
            objAccess.CloseConnection();
            Compute_End();
            return list;
        }

        /// <summary>
        /// Simply retrieves the addresses for a given project ID
        /// </summary>
        public IList<Address> GetForProject(int projectId)
        {
            // Passing a null connection makes the overload open and close its own accessor.
            return GetForProject(null, projectId);
        }

        /// <summary>
        /// When a shared connection is given, the accessor is built on it and left open for the
        /// caller to manage; otherwise a private connection is opened and then closed after the
        /// Find. Each row found is wrapped in a new Address, in the order Find yields them.
        /// </summary>
        public IList<Address> GetForProject(LifespanSharedConnection connection, int projectId)
        {
            LifespanTableAccess<EntityAddress> access = null;
            bool isCloseConnection = false;

            if (null != connection)
            {
                access = LifespanTableAccess<EntityAddress>.Create(connection);
            }
            else
            {
                access = LifespanTableAccess<EntityAddress>.Create();
                isCloseConnection = true;
            }

            var addresses = access.Find(f => f.ProjectId == projectId);

            if (isCloseConnection)
            {
                access.CloseConnection();
            }

            List<Address> returnValue = new List<Address>();
            foreach (EntityAddress obj in addresses)
            {
                returnValue.Add(new Address(obj));
            }
            return returnValue;
        }

        /// <summary>
        /// Brings a project's addresses in line with an incoming list, matched by UPRN: an incoming
        /// UPRN that exists locally updates that address, and any other UPRN creates a new one.
        /// Local addresses that are missing from the incoming list are left as they are, and all
        /// work uses the caller's connection.
        /// </summary>
        public void ImportAddresses(LifespanSharedConnection connection, int projectId, IList<TransferAddress> addresses)
        {
            // ToDictionary throws if two stored addresses of the project share a UPRN or if a UPRN
            // is null, which stops the import before any address is touched.
            var localAddresses = GetForProject(connection, projectId).ToDictionary(k => k.UPRN, v => v);

            foreach (var transferAddress in addresses)
            {
                if (localAddresses.ContainsKey(transferAddress.UPRN))
                {
                    LifespanLogger.Debug("Updating address '" + transferAddress.UPRN + "' for project " + projectId);
                    localAddresses[transferAddress.UPRN].UpdateFromTransferObject(connection, projectId, transferAddress);
                }
                else
                {
                    LifespanLogger.Debug("Adding new address '" + transferAddress.UPRN + "' to project " + projectId);
                    Address.CreateFromTransferObject(connection, projectId, transferAddress);
                }
            }
        }

        #region computation

        /// <summary>
        /// Opens fresh accessors on every call, so each call must be paired with Compute_End to
        /// close them.
        /// </summary>
        private void Compute_Start()
        {
            // -------------------------
            // compute survey progress
            // -------------------------
            objAccessPE = LifespanTableAccess<EntityPreEntry>.Create();			// survey progress detection
			objAccessTP = LifespanTableAccess<EntityTenantProfile>.Create();	// survey progress detection
			objAccessTCKB = LifespanTableAccess<EntityTenantChoiceKB>.Create();	// survey progress detection
			objAccessWG = LifespanTableAccess<EntityWhiteGoods>.Create();		// survey progress detection
			objAccessDA = LifespanTableAccess<EntityDisabledAdaptations>.Create();	// survey progress detection
			objAccessSOR = LifespanTableAccess<EntityWorkIXDAZO>.Create();			// survey progress detection
			objAccessSOR_PI = LifespanTableAccess<EntityPropertyInformationIXDAZO>.Create();	// survey progress detection
			objAccessAttachment = LifespanTableAccess<EntityAttachment>.Create();	// survey progress detection
			objAccessAppt = LifespanTableAccess<EntityAppointment>.Create();	// survey progress detection
        }

        /// <summary>
        /// Closes every accessor opened by Compute_Start and clears the fields, so a helper called
        /// afterwards without a new Compute_Start meets a null field.
        /// </summary>
        private void Compute_End()
        {
            objAccessPE.CloseConnection();
            objAccessTP.CloseConnection();
            objAccessTCKB.CloseConnection();
            objAccessWG.CloseConnection();
            objAccessDA.CloseConnection();
            objAccessSOR.CloseConnection();
            objAccessSOR_PI.CloseConnection();
            objAccessAttachment.CloseConnection();
            objAccessAppt.CloseConnection();
            objAccessPE = null;
            objAccessTP = null;
            objAccessTCKB = null;
            objAccessWG = null;
            objAccessDA = null;
            objAccessSOR = null;
            objAccessSOR_PI = null;
            objAccessAttachment = null;
            objAccessAppt = null;
        }

        /// <summary>
        /// Builds a " | " separated summary of the sections that have data. For example, a
        /// pre-entry row, two WorkIXDAZO rows and three live attachments give "PE | BC(2) | P(3)".
        /// </summary>
        private string Compute_Statistics(int intPropertyId, string strUPRN)
        {
            // Section codes are appended in a fixed order (PE, TP, KB, WA, DA, BC, PI, P), each
            // preceded by " | " unless it is the first; only the last three include their row
            // count. When no table has matching rows, the result stays an empty string.
            string strStatistics = "";
            string strWhere = "PropertyId = " + intPropertyId;
            // The IXDAZO tables are keyed by UPRN rather than property id, so the UPRN is passed
            // through General.sqlText before it is placed in the SQL text.
            string strWhere_UPRN = "UPRN = " + General.sqlText(strUPRN);
            // Attachment rows are counted only when they are not flagged as deleted; the other
            // property tables are counted without such a filter.
            string strWhere_04 = "PropertyId = " + intPropertyId + " AND IsDeleted = 0";
            int intCount;

            intCount = objAccessPE.Count("PreEntry", strWhere);
            if (intCount > 0)
            {
                strStatistics += "PE";
            }
            intCount = objAccessTP.Count("TenantDetails", strWhere);
            if (intCount > 0)
            {
                if (strStatistics != "")
                {
                    strStatistics += " | ";
                }
                strStatistics += "TP";
            }
            intCount = objAccessTCKB.Count("TenantChoiceKB", strWhere);
            if (intCount > 0)
            {
                if (strStatistics != "")
                {
                    strStatistics += " | ";
                }
                strStatistics += "KB";
            }
            intCount = objAccessWG.Count("WhiteGoods", strWhere);
            if (intCount > 0)
            {
                if (strStatistics != "")
                {
                    strStatistics += " | ";
                }
                strStatistics += "WA";
            }
            intCount = objAccessDA.Count("DisabledAdaptations", strWhere);
            if (intCount > 0)
            {
                if (strStatistics != "")
                {
                    strStatistics += " | ";
                }
                strStatistics += "DA";
            }
            intCount = objAccessSOR.Count("WorkIXDAZO", strWhere_UPRN);
            if (intCount > 0)
            {
                if (strStatistics != "")
                {
                    strStatistics += " | ";
                }
                strStatistics += "BC(" + intCount + ")";
            }
            // The PropertyInformationIXDAZO count uses the WorkIXDAZO accessor, and objAccessSOR_PI is
            // never read.
            intCount = objAccessSOR.Count("PropertyInformationIXDAZO", strWhere_UPRN);
            if (intCount > 0)
            {
                if (strStatistics != "")
                {
                    strStatistics += " | ";
                }
                strStatistics += "PI(" + intCount + ")";
            }
            intCount = objAccessAttachment.Count("Attachment", strWhere_04);
            if (intCount > 0)
            {
                if (strStatistics != "")
                {
                    strStatistics += " | ";
                }
                strStatistics += "P(" + intCount + ")";
            }

            return strStatistics;
        }

        /// <summary>
        /// Takes the first appointment that Find returns for the property and formats it as an
        /// abbreviated weekday name and a day/month/year date, then AmPm with AmPmNumber in
        /// brackets. Returns an empty string when the property has no appointment, and the weekday
        /// name follows the current culture.
        /// </summary>
        private string Compute_AppointmentTime_Scheduled(int intPropertyId)
        {
            IList<EntityAppointment> lstAppt = objAccessAppt.Find(f => f.PropertyId == intPropertyId);
            string strAppointment = "";

            if (lstAppt.Count > 0)
            {
                var objAppt = lstAppt.First();
                strAppointment = objAppt.AppointmentDate.ToString("ddd, dd/MM/yyyy") + ", " + objAppt.AmPm + " (" + objAppt.AmPmNumber + ")";
            }

            return strAppointment;
        }

        /// <summary>
        /// Returns "(NOT SCHEDULED)" only when the property has no appointment, so it is empty
        /// exactly when the scheduled text is filled.
        /// </summary>
        private string Compute_AppointmentTime_NotScheduled(int intPropertyId)
        {
            var lstAppt = objAccessAppt.Find(f => f.PropertyId == intPropertyId);
            string strAppointmentTime_NotScheduled;

            strAppointmentTime_NotScheduled = "(NOT SCHEDULED)";
            if (lstAppt.Count > 0)
            {
                strAppointmentTime_NotScheduled = "";
            }

            return strAppointmentTime_NotScheduled;
        }

        /// <summary>
        /// Only the first appointment that Find returns is checked; the result is "Visited" when
        /// its Visited flag is set, and empty otherwise.
        /// </summary>
        private string Compute_Visited(int intPropertyId)
        {
            var lstAppt = objAccessAppt.Find(f => f.PropertyId == intPropertyId);
            string strVisited;

            strVisited = "";
            if (lstAppt.Count > 0)
            {
                var objAppt = lstAppt.First();
                if (objAppt.Visited == true)
                {
                    strVisited = "Visited";
                }
            }

            return strVisited;
        }

        /// <summary>
        /// Returns "Not Visited" only when an appointment exists and the first one is not visited;
        /// with no appointment both this and the visited text are empty, so an unscheduled property
        /// shows neither.
        /// </summary>
        private string Compute_NotVisited(int intPropertyId)
        {
            var lstAppt = objAccessAppt.Find(f => f.PropertyId == intPropertyId);
            string strVisited;

            strVisited = "Not Visited";
            if (lstAppt.Count > 0)
            {
                if (lstAppt.First().Visited)
                {
                    strVisited = "";
                }
            }
            else
            {
                strVisited = "";
            }
            return strVisited;
        }

        #endregion

        #region computed

        /// <summary>
        /// Each public wrapper opens all nine accessors, runs one helper and closes them again, so
        /// it can be called on its own at the cost of a full open and close per call; GetAll
        /// instead holds one Start/End window for the whole list.
        /// </summary>
        public string ComputeStatistics(int intPropertyId, string strUPRN)
        {
            Compute_Start();
            string strStatistics = Compute_Statistics(intPropertyId, strUPRN);
            Compute_End();
            return strStatistics;
        }

        /// <summary>
        /// Uses the same open, run and close sequence for one property's scheduled appointment
        /// text.
        /// </summary>
        public string ComputeAppointmentTime_Scheduled(int intPropertyId)
        {
            Compute_Start();
            string strAppointment = Compute_AppointmentTime_Scheduled(intPropertyId);
            Compute_End();
            return strAppointment;
        }

        public string ComputeAppointmentTime_NotScheduled(int intPropertyId)
        {
            Compute_Start();
            string strAppointmentTime_NotScheduled = Compute_AppointmentTime_NotScheduled(intPropertyId);
            Compute_End();
            return strAppointmentTime_NotScheduled;
        }

        public string ComputeVisited(int intPropertyId)
        {
            Compute_Start();
            string strVisited = Compute_Visited(intPropertyId);
            Compute_End();
            return strVisited;
        }

        /// <summary>
        /// The visited and not-visited texts each need their own call, and each call opens and
        /// closes the accessors separately.
        /// </summary>
        public string ComputeNotVisited(int intPropertyId)
        {
            Compute_Start();
            string strVisited = Compute_NotVisited(intPropertyId);
            Compute_End();
            return strVisited;
        }

        #endregion

    }
}
