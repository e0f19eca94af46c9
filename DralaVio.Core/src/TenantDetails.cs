/*
 * Imports a batch of tenant details into one project, whose ProjectId is fixed at construction.
 * ImportTenantDetails reads the data it needs once up front: the project's addresses, keyed by
 * lower-cased UPRN, and all stored tenant rows, keyed by AddressId. It then walks the batch. A
 * record that matches an address updates that address's tenant row, or inserts one if there is
 * none. A Safeguarding answer of Yes also flags the address and saves it. Every read and write
 * uses the caller's shared connection.
 */
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core.Transfer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DralaVio.Core
{
    class TenantDetails
    {
        #region Properies

        /// <summary>
        /// The current project Id that relates to this object
        /// </summary>
        public int ProjectId { get; protected set; }

        /// <summary>
        /// Class default constructor
        /// </summary>
        /// <param name="projectId">The id of the project we are assigning against</param>
        public TenantDetails(int projectId)
        {
            ProjectId = projectId;
        }

        #endregion Properies

        #region Public Methods

        /// <summary>
        /// A record whose UPRN matches no address of the project is skipped without error. A record
        /// with a null UPRN throws a NullReferenceException at ToLower.
        /// </summary>
        public void ImportTenantDetails(LifespanSharedConnection connection, IList<TransferTenantDetail> details)
        {
            LifespanTableAccess<EntityTenantDetail> tenantDetails = LifespanTableAccess<EntityTenantDetail>.Create(connection);

            // Keys are lower-cased here and on every lookup, so matching ignores case.
            // ToDictionary throws if two addresses share a UPRN once lower-cased, for example AB1
            // and ab1.
            Dictionary<string, Address> currentAddresses = Addresses.Current.GetForProject(connection, ProjectId).ToDictionary(k => k.UPRN.ToLower(), v => v);
            // Keyed by AddressId, so one tenant row per address is assumed. ToDictionary throws if
            // two stored rows share an AddressId.
            IDictionary<int, EntityTenantDetail> dbContent = GetAll(connection);

            foreach(var currentTenantDetail in details)
            {
                if(currentAddresses.ContainsKey(currentTenantDetail.UPRN.ToLower()))
                {
                    Address currentAddress = currentAddresses[currentTenantDetail.UPRN.ToLower()];

                    //We already have something for this AddressId
                    if(dbContent.ContainsKey(currentAddress.Id))
                    {
                        EntityTenantDetail currentTenant = dbContent[currentAddress.Id];

                        currentTenant.Safeguard = currentTenantDetail.Safeguarding;
                        currentTenant.Title = currentTenantDetail.Title;
                        currentTenant.Forename = currentTenantDetail.Forename;
                        currentTenant.Surname = currentTenantDetail.Surname;

                        tenantDetails.Update(currentTenant);
                    }
                    else
                    {
                        var tenant = new EntityTenantDetail
                        {
                            ProjectId = ProjectId,
                            AddressId = currentAddress.Id,
                            Title = currentTenantDetail.Title,
                            Forename = currentTenantDetail.Forename,
                            Surname = currentTenantDetail.Surname,
                            Safeguard = currentTenantDetail.Safeguarding
                        };
                        tenantDetails.Insert(tenant);
                        // Recording the inserted row means a later record in the same batch for
                        // the same UPRN updates this row instead of inserting a second one.
                        dbContent[currentAddress.Id] = tenant;
                    }

                    //Mark the address 'safeguarding' if we need to
                    if(!string.IsNullOrWhiteSpace(currentTenantDetail.Safeguarding) && currentTenantDetail.Safeguarding.Equals("Yes", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The flag is only ever set here, never cleared. A record with No, or with
                        // a blank value, leaves the address flag as it was. The match ignores
                        // case, so yes and YES also count.
                        currentAddress.SetSafeGuard(true);
                        currentAddress.Save(connection);
                    }
                }
            }
        }

        private IDictionary<int, EntityTenantDetail> GetAll(LifespanSharedConnection connection)
        {
            // Reads every tenant detail row, for any project, through a new table access on the
            // same connection.
            return LifespanTableAccess<EntityTenantDetail>.Create(connection).GetAll().ToDictionary(k => k.AddressId, v => v);
        }
        #endregion Public Methods
    }
}
