using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core.Transfer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DralaVio.Core
{
    /// <summary>
    /// Contains logic for handling assigned works
    /// </summary>
    class PlannedWorks
    {
        /// <summary>
        /// Gets the project ID this class is operating on
        /// </summary>
        public int ProjectId { get; private set; }

        /// <summary>
        /// Creates a new instance of this class operating on the provided project
        /// </summary>
        /// <param name="projectId"></param>
        public PlannedWorks(int projectId)
        {
            ProjectId = projectId;
        }

        /// <summary>
        /// Applies changes to planned works for this project.
        /// This will add new work and remove existing work that is no longer listed for an address.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="works"></param>
        public void Import(LifespanSharedConnection connection, IList<TransferWork> works)
        {
            // Both writers share the caller's connection, so planned works and their assign-to
            // lookup rows are changed together on it.
            LifespanTableAccess<EntityPlannedWork> db = LifespanTableAccess<EntityPlannedWork>.Create(connection);
            LifespanTableAccess<EntityLookupAssignToIXDAZO> assignsDb = LifespanTableAccess<EntityLookupAssignToIXDAZO>.Create(connection);

            /* Read all addresses for this project */
            Dictionary<string, Address> addresses = Addresses.Current.GetForProject(connection, ProjectId).ToDictionary(k => k.UPRN.ToLower(), v => v);

            /* The existing planned works */
            IDictionary<int, IList<EntityPlannedWork>> existingWorks = GetAll(connection);
            EntityPlannedWork existingWork;

            foreach (TransferWork work in works)
            {
                // Matching on the UPRN is case-insensitive. A server work whose UPRN is not among
                // this project's addresses is skipped silently.
                if (addresses.ContainsKey(work.UPRN.ToLower()))
                {
                    Address address = addresses[work.UPRN.ToLower()];

                    // An address with no stored planned works goes to the plain insert branch
                    // below. That branch skips the duplicate and removal checks.
                    if (existingWorks.ContainsKey(address.Id))
                    {
                        foreach(TransferWorkItem job in work.Works)
                        {
                            bool addingNewWork = true;

                            // A description already stored for the address, compared ignoring case
                            // under the current culture, is not inserted a second time.
                            foreach (EntityPlannedWork zz in existingWorks[address.Id])
                            {
                                if (zz.Work != null && zz.Work.Equals(job.Description, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    addingNewWork = false;
                                    break;
                                }
                            }

                            // A job that repeats in the same server list is inserted again. The
                            // existing list is read once before the loop and does not grow with
                            // new inserts.
                            if (addingNewWork == true)
                            {
                                /* Planned work */
                                EntityPlannedWork planned = new EntityPlannedWork();
                                planned.AddressId = address.Id;
                                planned.Work = job.Description;
                                db.Insert(planned);

                                /* Assign To */
                                EntityLookupAssignToIXDAZO assignTo = new EntityLookupAssignToIXDAZO();
                                assignTo.AssignTo = job.Description;
                                // The lookup row takes the UPRN as the server sent it. The else
                                // branch uses the stored address UPRN, so the two can differ in
                                // case.
                                assignTo.UPRN = work.UPRN;
                                assignsDb.Insert(assignTo);
                            }
                        }

                        /* Check the existing work types that don't need to remain */
                        foreach (EntityPlannedWork xz in existingWorks[address.Id])
                        {
                            // Copying into the outer variable gives the delete predicate below a
                            // variable that is not the loop's iteration variable.
                            existingWork = xz;  // Cheeky hack for getting around 'marked' variables

                            /* If the work we get from the server doesn't match existing works, we can discard that */
                            bool removeWork = true;

                            foreach(TransferWorkItem w in work.Works)
                            {
                                // Existing works with a null Work are skipped by the insert check
                                // above, and are treated as not listed here too.
                                if (existingWork.Work != null && existingWork.Work.Equals(w.Description, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    removeWork = false;
                                    break;
                                }
                            }

                            if (removeWork == true)
                            {
                                db.Delete(existingWork);
                                // The lookup row is matched on exact UPRN and description. A
                                // stored row that differs only in case is left behind.
                                assignsDb.Delete(d => d.UPRN == address.UPRN && d.AssignTo == existingWork.Work);
                            }
                        }

                    } /* End of existing works */
                    else
                    {

                        /* Nothing in database for this UPRN, so just insert */
                        foreach (TransferWorkItem item in work.Works)
                        {
                            // In this branch every listed item is inserted, including repeats
                            // within the server list.
                            var planned = new EntityPlannedWork();
                            planned.AddressId = address.Id;
                            planned.Work = item.Description;
                            db.Insert(planned);

                            /* Assign To */
                            EntityLookupAssignToIXDAZO assignTo = new EntityLookupAssignToIXDAZO();
                            assignTo.AssignTo = item.Description;
                            assignTo.UPRN = address.UPRN;
                            assignsDb.Insert(assignTo);
                        }

                    }

                }
            }


        }

        /// <summary>
        /// Reads all planned works for the project
        /// </summary>
        /// <returns></returns>
        private IDictionary<int, IList<EntityPlannedWork>> GetAll(LifespanSharedConnection connection)
        {
            Dictionary<int, IList<EntityPlannedWork>> result = new Dictionary<int, IList<EntityPlannedWork>>();
            // ProjectId is an int, so joining it into the SQL string cannot change the query's
            // structure.
            string sql = "SELECT WorkId, AddressId, UPRN, Work FROM PlannedWorks INNER JOIN Address ON Address.Id = PlannedWorks.AddressId WHERE Address.ProjectId = " + ProjectId;
            IList<EntityPlannedWork> queryResult = LifespanSimpleDatabaseAccess.Create(connection).ReadIntoList<EntityPlannedWork>(sql);

            foreach(var w in queryResult)
            {
                // Works are grouped by address. An address with no planned works gets no key,
                // which is what sends Import to its insert branch.
                if (!result.ContainsKey(w.AddressId)) result.Add(w.AddressId, new List<EntityPlannedWork>());
                result[w.AddressId].Add(w);
            }

            return result;
        }

    }
}
