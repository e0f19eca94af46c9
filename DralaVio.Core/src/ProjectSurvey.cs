using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core.Transfer;
using System.Linq;

namespace DralaVio.Core
{
    /// <summary>
    /// Context that represents a project survey.
    /// </summary>
    internal class ProjectSurvey
    {
        /// <summary>
        /// Survey Modes are a replica of the transition in which project works are passed through.
        /// This represents where the project can make changes to the data.
        /// </summary>
        public enum Mode : int
        {
            /// <summary>
            /// First stage (start) in which changes can take place.  Stage1 also marks the (100) range of status
            /// where works are generated but unapproved.
            /// </summary>
            STAGE1 = 1,

            /// <summary>
            /// Second stage in which changes can take place.  Stage2 also marks the (200) range with regards to status of works.
            /// </summary>
            STAGE2 = 2,

            /// <summary>
            /// Third stage in which changes can take place.  Stage3 also marks the (300) range with regards to status of works.
            /// </summary>
            STAGE3 = 3,

            /// <summary>
            /// Fourth and final stage in which changes can take place.  Stage4 also marks the (400) range with regards to status of works.
            /// </summary>
            STAGE4 = 4
        }

        /// <summary>
        /// Modes in which surveys can be changed.  This controls the visiblity of existing component codes as well as
        /// how new component codes are imported into the database.
        /// </summary>
        public Mode SurveyMode
        {
            get;
            private set;
        }

        public int ProjectId
        {
            get;
            private set;
        }

        /// <summary>
        /// Creates an instance of this project survey.
        /// </summary>
        /// <param name="projectId">Project being surveyed.</param>
        /// <param name="mode">Survey mode in which we are viewing the data in.</param>
        public ProjectSurvey(int projectId, Mode mode)
        {
            this.ProjectId = projectId;
            this.SurveyMode = mode;
        }

        /// <summary>
        /// Gets the current survey items for the project.
        /// </summary>
        /// <param name="forCurrentModeOnly">Whether to get only component codes for the current mode only.</param>
        /// <param name="connection">Database connection to use.</param>
        public IList<SurveyItem> GetSurveyItems(bool forCurrentModeOnly, LifespanSharedConnection connection = null)
        {
            // With no connection supplied, a new access object is created. A supplied connection
            // lets the caller share it during an import.
            var connScript = (connection == null) ?
                    LifespanTableAccess<EntityWorkIXDAZO>.Create() :
                    LifespanTableAccess<EntityWorkIXDAZO>.Create(connection);


            short modeMin;
            short modeMax;

            GetModeRange(out modeMin, out modeMax);

            // When forCurrentModeOnly is false the status filter is ignored and every item for the
            // project is returned.
            return connScript.Find(f => f.ProjectId == this.ProjectId &&
                (forCurrentModeOnly == false || (f.Status >= modeMin && f.Status <= modeMax)))
                .Select(s => new SurveyItem(s, this.ProjectId)).ToList();
        }

        /// <summary>
        /// Gets all of the attachments for this project.
        /// </summary>
        /// <returns>List of all attachments for the project's addresses.</returns>
        public IList<AttachmentObj> GetAttachments()
        {
            return GetAllAttachments(ProjectId);
        }
        
        public static IList<AttachmentObj> GetAllAttachments(int projectId)
        {
            // projectId is an int, so formatting it into the SQL text cannot inject extra SQL.
            // Only attachments not marked deleted, on addresses of this project, are returned.
            var sql = string.Format(@"SELECT A.* 
            FROM Attachment A
            INNER JOIN Address AD ON AD.Id = A.PropertyId
            WHERE AD.ProjectId = {0} AND A.IsDeleted = 0", projectId);

            return LifespanSimpleDatabaseAccess.Create().ReadIntoList<EntityAttachment>(sql).Select(s =>
            {
                return new AttachmentObj(s);
            }).ToList();
        }

        /// <summary>
        /// Takes a list of TransferSurveyAddress instances, and appends new records onto the existing project list, where the
        /// UPRN's already exist.  The appending is determined by the Status of the items.  Those that conform to a specific
        /// Status level (WHERE Status >= 100 AND Status <= 199) may be handled.  The same applies for the other status
        /// levels - (200, 300, and 400).  Anything that falls outside those orders is ignored.
        /// </summary>
        public void ImportSurveys(LifespanSharedConnection connection, IList<TransferSurveyAddress> surveys)
        {
            // ToDictionary throws if the project has two addresses with the same UPRN. Surveys
            // whose UPRN is not in the project are skipped without any message.
            var uprnLookup = Addresses.Current.GetForProject(connection, this.ProjectId).ToDictionary(k => k.UPRN, v => v);
            var surveyLookup = BuildSurveyLookup(connection);

            #region For Each Survey Item, import new Component Codes

            foreach (var surveyObj in surveys)
            {
                if (uprnLookup.ContainsKey(surveyObj.UPRN))
                {
                    var address = uprnLookup[surveyObj.UPRN];
                    IList<SurveyItem> existing = new List<SurveyItem>();

                    if (surveyLookup.ContainsKey(surveyObj.UPRN))
                        existing = surveyLookup[surveyObj.UPRN];

                    this.ImportAddressSurvey(connection, address, surveyObj.SurveyItems, existing);
                }
            }

            #endregion
        }

        /// <summary>
        /// Takes a list of TransferVariationAddress instances, and appends new records onto the existing project list, where the
        /// UPRN's already exist.  The appending is determined by the Status of the items.  Those that conform to a specific
        /// Status level (WHERE Status >= 100 AND Status <= 199) may be handled.  The same applies for the other status
        /// levels - (200, 300, and 400).  Anything that falls outside those orders is ignored.
        /// </summary>
        public void ImportVariations(LifespanSharedConnection connection, IList<TransferVariationAddress> variations)
        {
            // ToDictionary throws if the project has two addresses with the same UPRN. Variations
            // whose UPRN is not in the project are skipped without any message.
            var uprnLookup = Addresses.Current.GetForProject(connection, this.ProjectId).ToDictionary(k => k.UPRN, v => v);
            var surveyLookup = BuildSurveyLookup(connection);

            #region For Each Variation Item, import new Component Codes

            foreach (var varyObj in variations)
            {
                if (uprnLookup.ContainsKey(varyObj.UPRN))
                {
                    var address = uprnLookup[varyObj.UPRN];
                    IList<SurveyItem> existing = new List<SurveyItem>();

                    if (surveyLookup.ContainsKey(varyObj.UPRN))
                        existing = surveyLookup[varyObj.UPRN];

                    this.ImportAddressVariation(connection, address, varyObj.Variations, existing);
                }
            }

            #endregion
        }

        /// <summary>
        /// Given a connection, builds a lookup dictionary of list of SurveyItem records.  This is used
        /// to determine whether a component code already exists for a given UPRN.
        /// </summary>
        private Dictionary<string, IList<SurveyItem>> BuildSurveyLookup(LifespanSharedConnection connection)
        {
            // All items are loaded regardless of status, so matching on an existing code ignores
            // the survey mode.
            var items = GetSurveyItems(false, connection);
            var lookup = new Dictionary<string, IList<SurveyItem>>();

            foreach (var item in items)
            {
                if (lookup.ContainsKey(item.UPRN))
                {
                    lookup[item.UPRN].Add(item);
                }
                else
                {
                    var newList = new List<SurveyItem>();
                    newList.Add(item);

                    lookup.Add(item.UPRN, newList);
                }
            }

            return lookup;
        }

        /// <summary>
        /// Given a matching Status range, imports the Component Codes for a matching address record.
        /// </summary>
        private void ImportAddressSurvey(LifespanSharedConnection connection, Address address, IList<TransferSurvey> surveys, IList<SurveyItem> existing)
        {
            #region Build Component Codes Lookup

            // Codes are grouped because one address can hold several items with the same code, one
            // per AppliesToWork. ToDictionary would throw on duplicate keys without the grouping.
            var componentsLookup = existing.GroupBy(g => g.ComponentCode).ToDictionary(
                k => k.Key, v => v);


            #endregion

            var esConn = LifespanTableAccess<EntityWorkIXDAZO>.Create(connection);

            foreach (var componentObj in surveys)
            {
                #region Is Matching Component Code Found?

                if (componentsLookup.ContainsKey(componentObj.ComponentCode))
                {
                    // We found a matching component code.
                    foreach (var item in componentsLookup[componentObj.ComponentCode])
                    {
                        // Has the quantity changed, if so we should update the quantity.
                        if (item.SyncQuantity != (float)componentObj.Quantity && item.AppliesToWork == componentObj.AppliesToWork)
                        {
                            LifespanLogger.Debug("Updating component code '" + componentObj.ComponentCode + "'.");

                            item.SyncQuantity = (float)componentObj.Quantity;
                            esConn.Update(item.ToEntity());
                        }
                        else
                        {
                            LifespanLogger.Debug("Skipping import of component code '" + componentObj.ComponentCode + "'.  Code already exists.");
                        }
                    }

                    // A code already held at the address for this work adds no new row; one held
                    // only for other works is inserted below for this work.
                    if (componentsLookup[componentObj.ComponentCode].Any(i => i.AppliesToWork == componentObj.AppliesToWork))
                        continue;
                }

                #endregion

                #region Build New Survey Item

                // Only get those that are 100 - 199 in status which means they are stage 1.
                // Determine the stage based on the survey mode.
                var esObj = new EntityWorkIXDAZO()
                {
                    Comments = componentObj.Comments,
                    ComponentId = componentObj.ComponentCode,
                    LastSyncDate = DateTime.Now,
                    ModifiedOn = null,
                    ProjectId = address.ProjectId,
                    SyncQuantity = (float)componentObj.Quantity,
                    Quantity = (float)componentObj.Quantity,
                    Status = (SurveyMode == Mode.STAGE1) ? (short)101 : (short)0,
                    UPRN = address.UPRN,
                    AssignTo = componentObj.AppliesToWork
                };

                esConn.Insert(esObj);

                LifespanLogger.Debug("Importing new component code '" + componentObj.ComponentCode + "'.");

                #endregion
            }
        }

        /// <summary>
        /// Given a matching Status range, imports the Component Codes for a matching address record.
        /// </summary>
        private void ImportAddressVariation(LifespanSharedConnection connection, Address address, IList<TransferVariation> variations, IList<SurveyItem> existing)
        {
            #region Build Component Codes Lookup

            // Codes are grouped because one address can hold several items with the same code, one
            // per AppliesToWork. ToDictionary would throw on duplicate keys without the grouping.
            var componentsLookup = existing.GroupBy(g => g.ComponentCode).ToDictionary(
                k => k.Key, v => v);


            #endregion

            var esConn = LifespanTableAccess<EntityWorkIXDAZO>.Create(connection);

            foreach (var componentObj in variations)
            {
                #region Is Matching Component Code Found?

                if (componentsLookup.ContainsKey(componentObj.ComponentCode))
                {
                    // We found a matching component code.
                    foreach (var item in componentsLookup[componentObj.ComponentCode])
                    {
                        // Has the quantity changed, if so we should update the quantity.
                        if (item.SyncQuantity != componentObj.ToQuantity() && item.AppliesToWork == componentObj.AppliesToWork)
                        {
                            LifespanLogger.Debug("Updating component code '" + componentObj.ComponentCode + "' for work '" + componentObj.AppliesToWork + "'.");

                            item.SyncQuantity = componentObj.ToQuantity();
                            // A null VariationApproved counts as not approved. Only an approved
                            // variation overwrites Quantity and clears AdjustedQuantity below.
                            item.IsApproved = componentObj.VariationApproved ?? false;

                            if (item.IsApproved)
                            {
                                // An approved variation makes the survey quantity the new
                                // baseline. SyncQuantity is set equal to Quantity, so HasChanged
                                // reports no quantity change for this item afterwards.
                                item.Quantity = (float)componentObj.SurveyQuantity;
                                item.SyncQuantity = item.Quantity;
                                item.AdjustedQuantity = 0;
                            }

                            esConn.Update(item.ToEntity());
                        }
                        else
                        {
                            LifespanLogger.Debug("Skipping import of component code '" + componentObj.ComponentCode + "'.  Code already exists.");
                        }
                    }

                    if (componentsLookup[componentObj.ComponentCode].Any(i => i.AppliesToWork == componentObj.AppliesToWork))
                        continue;
                }

                #endregion

                #region Build New Survey Item

                // Determine the stage based on the survey mode.
                var esObj = new EntityWorkIXDAZO()
                {
                    Comments = componentObj.Comments,
                    ComponentId = componentObj.ComponentCode,
                    LastSyncDate = DateTime.Now,
                    AdjustedQuantity = 0,
                    ModifiedOn = null,
                    ProjectId = address.ProjectId,
                    Quantity = (componentObj.VariationApproved.GetValueOrDefault() == true) ? (float)componentObj.SurveyQuantity : componentObj.ToQuantity(),
                    SyncQuantity = (componentObj.VariationApproved.GetValueOrDefault() == true) ? (float)componentObj.SurveyQuantity : componentObj.ToQuantity(),
                    Approved = (componentObj.VariationApproved.HasValue) ? componentObj.VariationApproved.Value : false,
                    AssignTo = componentObj.AppliesToWork,
                    Status = (SurveyMode == Mode.STAGE2) ? ((componentObj.Omit != 0) ? (short)202 : (short)203) :
                        ((SurveyMode == Mode.STAGE3) ? ((componentObj.Omit != 0) ? (short)302 : (short)303) :
                        ((SurveyMode == Mode.STAGE4) ? ((short)401) : (short)0)),
                    UPRN = address.UPRN
                };

                esConn.Insert(esObj);

                LifespanLogger.Debug("Importing new component code '" + componentObj.ComponentCode + "'.");

                #endregion
            }
        }

        /// <summary>
        /// The ranges are inclusive and 100 wide per stage, for example STAGE3 covers 300 to 399.
        /// An unknown mode falls back to the STAGE1 range.
        /// </summary>
        private void GetModeRange(out short min, out short max)
        {
            switch (SurveyMode)
            {
                case Mode.STAGE1: min = 100; max = 199; break;
                case Mode.STAGE2: min = 200; max = 299; break;
                case Mode.STAGE3: min = 300; max = 399; break;
                case Mode.STAGE4: min = 400; max = 499; break;
                default: min = 100; max = 199; break;
            }
        }

        /// <summary>
        /// Encapsulates a grouped survey item lookup per address.
        /// </summary>
        public class AddressSurvey
        {
            /// <summary>
            /// UPRN that the survey items are applied to.
            /// </summary>
            public string UPRN
            {
                get;
                set;
            }

            /// <summary>
            /// A list of survey items identified by their component codes.
            /// </summary>
            public IList<SurveyItem> SurveyItems
            {
                get;
                set;
            }

            public TransferVariationAddress ToTransferObject()
            {
                return null;
            }
        }

        /// <summary>
        /// Encapsulates a given survey item for a given address.  Reducing the reliance
        /// on the entity model and adding tidier intellisense.
        /// </summary>
        public class SurveyItem
        {
            /// <summary>
            /// Creates an instance of this object.
            /// </summary>
            public SurveyItem()
            {
            }

            /// <summary>
            /// Creates an instance of this object.
            /// </summary>
            /// <param name="entity">Entity to initialize from.</param>
            /// <param name="projectId">Project that the entity belongs to.</param>
            public SurveyItem(EntityWorkIXDAZO entity, int projectId)
            {
                this.AdjustedQuantity = entity.AdjustedQuantity;
                this.Comments = entity.Comments;
                this.ComponentCode = entity.ComponentId;
                this.SyncQuantity = entity.SyncQuantity;
                this.Quantity = entity.Quantity;
                this.IsApproved = entity.Approved;
                this.Status = entity.Status;
                this.TotalCost = entity.TotalCost;
                this.UPRN = entity.UPRN;
                this.Id = entity.Id;
                this.ProjectId = projectId;
                this.ModifiedOn = entity.ModifiedOn;
                this.LastSyncDate = entity.LastSyncDate;
                this.AppliesToWork = entity.AssignTo;
            }

            /// <summary>
            /// Indicates whether changes have been made to the original community pack import.
            /// </summary>
            public bool HasChanged
            {
                get
                {
                    // With equal quantities, an item still counts as changed if it was edited
                    // locally (ModifiedOn is set) or if it was never synced (LastSyncDate is
                    // null).
                    if (SyncQuantity == Quantity)
                    {
                        return (ModifiedOn.HasValue || !LastSyncDate.HasValue);
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            /// <summary>
            /// Associated survey code for an address.
            /// </summary>
            public string ComponentCode
            {
                get;
                set;
            }

            /// <summary>
            /// The quantity prior to any changes being made.
            /// </summary>
            public float Quantity
            {
                get;
                set;
            }

            /// <summary>
            /// The quantity that was last synced with the community pack.
            /// </summary>
            public float SyncQuantity
            {
                get;
                set;
            }

            /// <summary>
            /// The quantity that the client advised is now necessary for the survey.
            /// </summary>
            public float AdjustedQuantity
            {
                get;
                set;
            }

            /// <summary>
            /// Comments that were left at the address.
            /// </summary>
            public string Comments
            {
                get;
                set;
            }

            /// <summary>
            /// UPRN in which the component code applies to.
            /// </summary>
            public string UPRN
            {
                get;
                set;
            }

            public int Id
            {
                get;
                set;
            }

            public float TotalCost
            {
                get;
                set;
            }

            public short Status
            {
                get;
                set;
            }

            public int ProjectId
            {
                get;
                set;
            }

            public DateTime? ModifiedOn
            {
                get;
                set;
            }

            public DateTime? LastSyncDate
            {
                get;
                set;
            }

            public bool IsApproved
            {
                get;
                set;
            }

            public string AppliesToWork
            {
                get;
                set;
            }

            /// <summary>
            /// Given a list of photographs; constructs a TransferVariation.
            /// </summary>
            public TransferVariation ToTransferObjectVariation(IList<string> photographs)
            {
                var result = new TransferVariation();

                result.Add = 0;
                result.Omit = 0;
                result.Comments = this.Comments;
                result.ComponentCode = this.ComponentCode;
                result.AppliesToWork = this.AppliesToWork;

                // Positive or zero change goes to Add, negative to Omit, so only one of the two is
                // ever non-zero. For example, Quantity 10 and AdjustedQuantity 7 give Omit 3 and
                // Add 0. Equal quantities give Add 0 and Omit 0.
                var change = (decimal)(this.AdjustedQuantity - this.Quantity);

                if (change < 0)
                    result.Omit = System.Math.Abs(change);
                else
                    result.Add = change;

                result.Photographs = new List<TransferInlineFileName>();

                // A null photo list gives an empty Photographs list rather than null.
                if (photographs != null)
                {
                    foreach (var photo in photographs)
                    {
                        result.Photographs.Add(new TransferInlineFileName()
                        {
                            Filename = photo
                        });
                    }
                }

                return result;
            }

            /// <summary>
            /// Given a list of photographs; constructs a TransferSurvey.
            /// </summary>
            public TransferSurvey ToTransferObjectSurvey(IList<string> photographs)
            {
                var result = new TransferSurvey();

                result.Comments = this.Comments;
                result.ComponentCode = this.ComponentCode;
                // Status is sent as its decimal text, for example 101 becomes "101".
                result.Status = this.Status.ToString();
                // Only Quantity is sent here. AdjustedQuantity is not included in a survey
                // transfer.
                result.Quantity = (decimal)this.Quantity;
                result.AppliesToWork = this.AppliesToWork;
                result.Photographs = new List<TransferInlineFileName>();

                // A null photo list gives an empty Photographs list rather than null.
                if (photographs != null)
                {
                    foreach(var photo in photographs)
                    {
                        result.Photographs.Add(new TransferInlineFileName()
                        {
                            Filename = photo
                        });
                    }
                }

                return result;
            }

            internal EntityWorkIXDAZO ToEntity()
            {
                var entity = new EntityWorkIXDAZO()
                {
                    Id = this.Id,
                    AdjustedQuantity = this.AdjustedQuantity,
                    Comments = this.Comments,
                    ComponentId = this.ComponentCode,
                    LastSyncDate = DateTime.Now,
                    ModifiedOn = this.ModifiedOn,
                    ProjectId = this.ProjectId,
                    Quantity = this.Quantity,
                    Status = this.Status,
                    SyncQuantity = this.SyncQuantity,
                    TotalCost = this.TotalCost,
                    UPRN = this.UPRN,
                    AssignTo = this.AppliesToWork,
                    Approved = this.IsApproved
                };

                return entity;
            }

            public void MarkAsUploaded(LifespanSharedConnection connection)
            {
                var entity = this.ToEntity();

                // Clearing ModifiedOn and setting SyncQuantity to Quantity makes HasChanged false
                // for the stored row.
                entity.LastSyncDate = DateTime.Now;
                entity.ModifiedOn = default(DateTime?);
                // The stored row takes the new SyncQuantity and a cleared ModifiedOn, but this
                // in-memory object keeps its old values.
                entity.SyncQuantity = this.Quantity;

                LifespanTableAccess<EntityWorkIXDAZO>.Create(connection).Update(entity);
            }
        }
    }
}
