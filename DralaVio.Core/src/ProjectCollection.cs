/*
 * Builds the project list from stored project lookup rows, then folds in another project list by
 * PID. GetDownloaded makes each stored row a Project, and that constructor marks it downloaded and
 * loads its statistics. MergeWithProjects adds projects with unseen PIDs and only refreshes
 * AddressCount on those already held.
 */
using DralaVio.Access;
using DralaVio.Access.Entities;
using System.Collections.Generic;
using System.Linq;

namespace DralaVio.Core
{
    /// <summary>
    /// A collection of projects.
    /// </summary>
    public class ProjectCollection : List<Project>
    {
        /// <summary>
        /// Populates the collection with all downloaded projects
        /// </summary>
        public static ProjectCollection GetDownloaded()
        {
            LifespanTableAccess<EntityLookupProjectIXDAZO> db = LifespanTableAccess<EntityLookupProjectIXDAZO>.Create();
            IList<EntityLookupProjectIXDAZO> projects = db.GetAll();
            // The table connection is closed before any Project is built, so each constructor's
            // LoadStatistics opens its own database access.
            db.CloseConnection();

            ProjectCollection result = new ProjectCollection();

            // A null or empty read yields an empty collection rather than null.
            if (projects != null && projects.Count > 0)
            {
                foreach(EntityLookupProjectIXDAZO p in projects)
                {
                    result.Add(new Project(p));
                }
            }

            return result;
        }

        /// <summary>
        /// Merges the collection with the contents of a project collection from the server. 
        /// </summary>
        /// <param name="projects"></param>
        public void MergeWithProjects(IList<Project> projects)
        {
            if (projects != null && projects.Count > 0)
            {
                // ToDictionary throws if this collection already holds two projects with the same
                // PID.
                Dictionary<int, Project> mine = this.ToDictionary(k => k.PID, v => v);

                foreach(Project x in projects)
                {
                    if (!mine.ContainsKey(x.PID))
                    {
                        Add(x);
                    }
                    else
                    {
                        // Only AddressCount is taken from the incoming project; the held entry
                        // keeps its name, group, downloaded flag and counts.
                        mine[x.PID].AddressCount = x.AddressCount;
                    }
                }

            }

        }
    }
}
