/*
 * Stores and queries one property's Schedule of Rates survey data. That data is work rows and
 * property-information answer rows keyed by the property's UPRN, and photo attachments keyed by
 * the property Id plus a reference Id. It also reads the current project's rate, attribute and
 * classification lookups. Saves and deletes take their target from WorkId, or AttachmentId for
 * photos, not from the entity passed in, so callers set that property first; a value that names no
 * existing row leads to an insert. Status codes carry their phase in the hundreds digit, which the
 * phase tests and GetTag rely on. Classification filters pass through Stored so the "(NOT
 * CATEGORISED)" label finds rows stored as '0'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DralaVio.Access;
using DralaVio.Access.Entities;

namespace DralaVio.Core.Modules
{
	/// <summary>
	/// Schedule of Rates: the works (building components) and property information answers of one
	/// property, keyed by its UPRN, their photos, keyed by its Id, and the project's rate lookups.
	/// </summary>
	public class WorkIXDAZO : ModuleBase<EntityWorkIXDAZO>
	{
		/// <summary>
		/// The hundreds digit is the phase (1 to 4) and the last two digits the outcome within it;
		/// IsStatusPhase and GetTag depend on that layout, and NotRecorded (0) belongs to no phase.
		/// </summary>
		public enum Status : short
		{
			NotRecorded = 0,
			Phase1_Recorded = 101,
			Phase2_OK = 201,
			Phase2_Exclude = 202,
			Phase2_Include = 203,
			Phase2_Corrected = 204,
			Phase3_OK = 301,
			Phase3_Exclude = 302,
			Phase3_Include = 303,
			Phase3_Corrected = 304,
			Phase4_NotCompleted = 401,
			Phase4_CompletedSatisfactory = 402,
			Phase4_CompletedUnsatisfactory = 403,
			Phase4_CompletedCorrected = 404
		}

		// The review names. A review (works summary, before the works start) sets the recorded
		// Quantity, so REVIEWED is a recorded stage 1 work; REJECTED/AMENDED/NO_WORK are stage 4
		// outcomes; PHASEn/PHASEnM are Exclude/Include, whose recorded Quantity may be 0 or less.
		public enum StatusText : short
		{
			/// <summary>
			/// Each name has the same short value as a Status member, so casting maps between them,
			/// e.g. PHASE2M is 203, the value of Phase2_Include.
			/// </summary>
			REVIEWED = (short)Status.Phase1_Recorded,
			REJECTED = (short)Status.Phase4_CompletedUnsatisfactory,
			AMENDED = (short)Status.Phase4_CompletedCorrected,
			NO_WORK = (short)Status.Phase4_NotCompleted,
			PHASE2 = (short)Status.Phase2_Exclude,
			PHASE2M = (short)Status.Phase2_Include,
			PHASE3 = (short)Status.Phase3_Exclude,
			PHASE3M = (short)Status.Phase3_Include
		}

		/// <summary>
		/// The page's parts; several names stand for one part. The page takes the photo number as
		/// part - 3 (Photo1 = 4 .. Photo5 = 8) and names the summary parts Index9-11.
		/// </summary>
		public enum PartIndex
		{
			House = 0, C1 = 1, C2 = 2, C3 = 3, Photo1 = 4, Photo2 = 5, Photo3 = 6, Photo4 = 7, Photo5 = 8,
			Summary = 9, Summary2 = 10, Summary3 = 11,
			/// <summary>
			/// Aliases share values, so a PartIndex value cannot tell, for example, Details from
			/// SCHEDULE_OF_RATES, since both are 1.
			/// </summary>
			MAIN_SCHEDULE_OF_WORKS = House, SCHEDULE_OF_RATES = C1, TENDER_SCHEDULE_OF_RATES = C2, ADDITIONAL_WORK_SCHEDULE_OF_RATES = C3,
			Details = C1, Sundries = C2, Component = C3, BPhotoBefore = Photo1, BPhotoDuring = Photo2, BPhotoAfter = Photo3,
			// The parts Save acts on: the component and its photos, the authorisation and the review.
			Work = C3, Maintenance = Photo1, Construction = Photo2, MaintenanceInspection = Photo3, ConstructionInspection = Photo4, QuantitySurveyor = Photo5,
			Index9_Summary = Summary, AMENDING_WORK = Summary,
			Index10_SummaryAuth = Summary2, SummaryAuthorised = Summary2, REVIEWING_WORK = Summary2, Register = Summary2,
			Index11_SummaryReview = Summary3, VIEWING_SUMMARY = Summary3, Supervisor = Summary3
		}

		/// <summary>
		/// Stored in AttachmentType and matched exactly by the photo queries, so changing either
		/// text hides photos already saved under the old one.
		/// </summary>
		private const string strAttachmentType = "Project - Building Components";
		private const string strAttachmentType_PI = "Project - Property Information";

		/// <summary>
		/// ScheduleOfRates.ProcessRates shows a rate's '0' classification as "(NOT CATEGORISED)" in
		/// the classification lookups, so that label finds the rates stored with '0'.
		/// </summary>
		private static string Stored(string c)
		{
			// Any other value, null included, is returned unchanged.
			return c == "(NOT CATEGORISED)" ? "0" : c;
		}

		/// <summary>
		/// NotRecorded has no entry, so it maps to General.strNotRecorded; descriptions must stay
		/// unique because StatusDescriptionToStatusCode searches by value.
		/// </summary>
		private static readonly Dictionary<Status, string> StatusDescriptions = new Dictionary<Status, string>
		{
			{ Status.Phase1_Recorded, "S1-Component Recorded" },
			{ Status.Phase2_OK, "S2-Component OK" },
			{ Status.Phase2_Exclude, "S2-Exclude Component (Incorrect Description)" },
			{ Status.Phase2_Include, "S2-Include Component (Corrected Description)" },
			{ Status.Phase2_Corrected, "S2-Corrected Quantity" },
			{ Status.Phase3_OK, "S3-Component OK" },
			{ Status.Phase3_Exclude, "S3-Exclude Component (Incorrect Description)" },
			{ Status.Phase3_Include, "S3-Include Component (Corrected Description)" },
			{ Status.Phase3_Corrected, "S3-Corrected Quantity" },
			{ Status.Phase4_NotCompleted, "S4-Work Not Completed" },
			{ Status.Phase4_CompletedSatisfactory, "S4-Work Completed (Satisfactory)" },
			{ Status.Phase4_CompletedUnsatisfactory, "S4-Work Completed (Unsatisfactory)" },
			{ Status.Phase4_CompletedCorrected, "S4-Work Completed (Corrected Quantity)" }
		};

		/// <summary>
		/// Table access for the answer rows; the base class's Access serves the work rows.
		/// </summary>
		protected LifespanTableAccess<EntityPropertyInformationIXDAZO> objEntityPropertyInformation { get; set; }
		protected LifespanTableAccess<EntityAttachment> objEntityAttachment { get; set; }

		/// <summary>
		/// Registers the module as SOR_Survey and opens the answer and attachment tables alongside
		/// the base table.
		/// </summary>
		public WorkIXDAZO(Address address)
			: base(address, ModuleEnum.SOR_Survey)
		{
			objEntityPropertyInformation = LifespanTableAccess<EntityPropertyInformationIXDAZO>.Create();
			objEntityAttachment = LifespanTableAccess<EntityAttachment>.Create();
		}

		public override string Name { get { return "WorkIXDAZO"; } }

		/// <summary>
		/// The WorkIXDAZO or PropertyInformationIXDAZO row that saves and deletes act on. 0 means a
		/// new row is inserted.
		/// </summary>
		public int WorkId { get; set; }

		/// <summary>
		/// Names the photo row SaveDataAttachment updates and DeleteDataAttachment removes; 0 or
		/// less means insert on save and nothing on delete.
		/// </summary>
		public int AttachmentId { get; set; }

		/// <summary>
		/// 0 when the module has no address (Main_Detail before a property is chosen), so its photo
		/// strip finds none.
		/// </summary>
		public int GetPropertyId()
		{
			return (this.Property == null) ? 0 : this.Property.Id;
		}

		#region Status

		private static bool IsStatusPhase(short status, int phase)
		{
			// Phase 2 covers 200 to 299, so 203 passes and 0 fails every phase.
			return status >= phase * 100 && status <= phase * 100 + 99;
		}

		public static bool IsStatusPhase1(short status) { return IsStatusPhase(status, 1); }
		public static bool IsStatusPhase2(short status) { return IsStatusPhase(status, 2); }
		public static bool IsStatusPhase3(short status) { return IsStatusPhase(status, 3); }
		public static bool IsStatusPhase4(short status) { return IsStatusPhase(status, 4); }

		/// <summary>
		/// The phase tag shown on a rate row, e.g. " S2 " for 203; blank outside phases 1 to 4.
		/// </summary>
		public static string GetTag(short status)
		{
			// Integer division takes the hundreds digit: 0 gives phase 0 and 512 gives phase 5,
			// both yielding "".
			int phase = status / 100;
			return (phase >= 1 && phase <= 4) ? " S" + phase + " " : "";
		}

		public static string StatusCodeToStatusDescription(short status)
		{
			string strDescription;
			// Casting any short to Status succeeds, so undefined codes and 0 both miss the
			// dictionary and fall back to General.strNotRecorded.
			return StatusDescriptions.TryGetValue((Status)status, out strDescription) ? strDescription : General.strNotRecorded;
		}

		public static short StatusDescriptionToStatusCode(string description)
		{
			// An unknown description gives the default pair, whose Key is NotRecorded, so the
			// result is 0.
			return (short)StatusDescriptions.FirstOrDefault(f => f.Value == description).Key;
		}

		#endregion

		#region Works

		/// <summary>
		/// Makes the new row the module's current Entity; SaveData still chooses insert or update
		/// from WorkId, not from this object's Id. Needs a Property.
		/// </summary>
		public EntityWorkIXDAZO InitData()
		{
			EntityWorkIXDAZO data = new EntityWorkIXDAZO();
			data.ProjectId = General.ProjectId;
			data.UPRN = Property.UPRN;
			data.ComponentId = "";
			data.AssignTo = General.strNotRecorded;
			data.Status = (short)Status.NotRecorded;
			data.Comments = "";

			this.Entity = data;
			return this.Entity;
		}

		public EntityWorkIXDAZO FindData(int workId)
		{
			this.Entity = this.Access.Get(workId);
			return this.Entity;
		}

		/// <summary>
		/// Updates the row WorkId names, or inserts a new one (which sets its Id) when WorkId is 0 or
		/// no such row exists.
		/// </summary>
		public void SaveData(ref EntityWorkIXDAZO objData)
		{
			int intWorkId = this.WorkId;
			// Local time is stamped on every save, insert or update.
			objData.ModifiedOn = DateTime.Now;
			// The Exists check means a WorkId whose row has been deleted leads to an insert rather
			// than an update of nothing.
			if (intWorkId > 0 && this.Access.Exists(f => f.Id == intWorkId))
			{
				// Overwrites whatever Id the caller's object carried, so the update targets the
				// WorkId row.
				objData.Id = intWorkId;
				this.Access.Update(objData);
			}
			else
			{
				this.Access.Insert(objData);
			}
			// Keeps the saved object as the current Entity.
			this.Entity = objData;
		}

		public void DeleteData()
		{
			int intWorkId = this.WorkId;
			// Acts on WorkId, not on Entity, so WorkId must be set first.
			this.Access.Delete(f => f.Id == intWorkId);
		}

		public IList<EntityWorkIXDAZO> FindComponents(string componentId)
		{
			// Only this property's rows of the one component, ordered by Id.
			return this.Access.Find(f => f.UPRN == this.Property.UPRN && f.ComponentId == componentId).OrderBy(o => o.Id).ToList();
		}

		public IList<EntityWorkIXDAZO> FindComponentsPropertySummary()
		{
			// Every work of the property, grouped by ComponentId and then by Id.
			return this.Access.Find(f => f.UPRN == this.Property.UPRN).OrderBy(o => o.ComponentId).ThenBy(o => o.Id).ToList();
		}

		public bool HasDataForComponentId(string componentId)
		{
			return this.Access.Exists(f => f.UPRN == this.Property.UPRN && f.ComponentId == componentId);
		}

		public bool HasDataForComponentId(string componentId, string assignTo)
		{
			// Narrows the match to rows assigned to the given AssignTo as well.
			return this.Access.Exists(f => f.UPRN == this.Property.UPRN && f.ComponentId == componentId && f.AssignTo == assignTo);
		}

		public int CountDataForComponentId(string componentId)
		{
			// Loads the rows to count them.
			return FindComponents(componentId).Count;
		}

		/// <summary>
		/// Counts this property's rows (works or answers) whose lookup row in the current project
		/// has the given classifications.
		/// </summary>
		private int CountDataForClassification(string strTable, string strLookup, params string[] astrClassification)
		{
			// Table names come only from the fixed strings the wrappers pass; values are bound to
			// the ? placeholders in order: ProjectId, UPRN, then one per classification. For (c1,
			// c2) the query ends "AND L.Classification1 = ? AND L.Classification2 = ?" with
			// arguments ProjectId, UPRN, Stored(c1), Stored(c2). A row is counted once for each
			// project lookup row sharing its ComponentId.
			string strSQL = "SELECT COUNT(*) FROM " + strTable + " W INNER JOIN " + strLookup + " L ON L.ComponentId = W.ComponentId AND L.ProjectId = ? WHERE W.UPRN = ?";
			List<object> args = new List<object> { General.ProjectId, this.Property.UPRN };
			for (int i = 0; i < astrClassification.Length; i++)
			{
				strSQL += " AND L.Classification" + (i + 1) + " = ?";
				args.Add(Stored(astrClassification[i]));
			}
			// Runs on the underlying connection because the count joins two tables.
			return this.Access.Database.Connection.ExecuteScalar<int>(strSQL, args.ToArray());
		}

		/// <summary>
		/// Rate variants join work rows with the rate lookup; Has variants are true when the count
		/// is above 0.
		/// </summary>
		public int CountDataForClassification1(string c1) { return CountDataForClassification("WorkIXDAZO", "LookupRateIXDAZO", c1); }
		public int CountDataForClassification2(string c1, string c2) { return CountDataForClassification("WorkIXDAZO", "LookupRateIXDAZO", c1, c2); }
		public int CountDataForClassification3(string c1, string c2, string c3) { return CountDataForClassification("WorkIXDAZO", "LookupRateIXDAZO", c1, c2, c3); }
		public bool HasDataForClassification1(string c1) { return CountDataForClassification1(c1) > 0; }
		public bool HasDataForClassification2(string c1, string c2) { return CountDataForClassification2(c1, c2) > 0; }
		public bool HasDataForClassification3(string c1, string c2, string c3) { return CountDataForClassification3(c1, c2, c3) > 0; }

		/// <summary>
		/// Answer variants join property-information rows with the attribute lookup instead.
		/// </summary>
		public int CountDataPIForClassification1(string c1) { return CountDataForClassification("PropertyInformationIXDAZO", "LookupAttributeIXDAZO", c1); }
		public int CountDataPIForClassification2(string c1, string c2) { return CountDataForClassification("PropertyInformationIXDAZO", "LookupAttributeIXDAZO", c1, c2); }
		public int CountDataPIForClassification3(string c1, string c2, string c3) { return CountDataForClassification("PropertyInformationIXDAZO", "LookupAttributeIXDAZO", c1, c2, c3); }
		public bool HasDataPIForClassification1(string c1) { return CountDataPIForClassification1(c1) > 0; }
		public bool HasDataPIForClassification2(string c1, string c2) { return CountDataPIForClassification2(c1, c2) > 0; }
		public bool HasDataPIForClassification3(string c1, string c2, string c3) { return CountDataPIForClassification3(c1, c2, c3) > 0; }

		#endregion

		#region Property Information

		/// <summary>
		/// Unlike InitData, it leaves Entity untouched and only returns the new row.
		/// </summary>
		public EntityPropertyInformationIXDAZO InitDataPropertyInformation()
		{
			EntityPropertyInformationIXDAZO data = new EntityPropertyInformationIXDAZO();
			data.ProjectId = General.ProjectId;
			data.UPRN = Property.UPRN;
			data.ComponentId = "";
			data.Answer = "";
			data.Comments = "";
			return data;
		}

		public EntityPropertyInformationIXDAZO FindDataPropertyInformation(int workId)
		{
			// Looks up an answer row by its Id.
			return this.objEntityPropertyInformation.Get(workId);
		}

		public EntityPropertyInformationIXDAZO FindPropertyInformation(string componentId)
		{
			// Returns the first matching answer, or null when the component has none for this
			// property.
			return this.objEntityPropertyInformation.Find(f => f.UPRN == this.Property.UPRN && f.ComponentId == componentId).FirstOrDefault();
		}

		/// <summary>
		/// Same rule as SaveData: WorkId names the row to update, 0 inserts.
		/// </summary>
		public void SaveDataPropertyInformation(ref EntityPropertyInformationIXDAZO objData)
		{
			// Same rule as SaveData, but the saved row is not stored as Entity.
			int intWorkId = this.WorkId;
			objData.ModifiedOn = DateTime.Now;
			if (intWorkId > 0 && this.objEntityPropertyInformation.Exists(f => f.Id == intWorkId))
			{
				objData.Id = intWorkId;
				this.objEntityPropertyInformation.Update(objData);
			}
			else
			{
				this.objEntityPropertyInformation.Insert(objData);
			}
		}

		public void DeleteDataPropertyInformation()
		{
			int intWorkId = this.WorkId;
			// Deletes the answer row named by WorkId.
			this.objEntityPropertyInformation.Delete(f => f.Id == intWorkId);
		}

		public bool HasDataPIForComponentId(string componentId)
		{
			return this.objEntityPropertyInformation.Exists(f => f.UPRN == this.Property.UPRN && f.ComponentId == componentId);
		}

		public int CountDataPIForComponentId(string componentId)
		{
			return this.objEntityPropertyInformation.Find(f => f.UPRN == this.Property.UPRN && f.ComponentId == componentId).Count;
		}

		#endregion

		#region Lookups

		public IList<EntityLookupRateIXDAZO> FindLookupRateIXDAZOList()
		{
			int intProjectId = General.ProjectId;
			// Loads every rate of the current project sorted by ComponentId; the overloads below
			// filter this list in memory, so each call reloads it.
			return GetAccessFor<EntityLookupRateIXDAZO>().Find(f => f.ProjectId == intProjectId).OrderBy(o => o.ComponentId).ToList();
		}

		public IList<EntityLookupRateIXDAZO> FindLookupRateIXDAZOList(string c1)
		{
			// Through Stored, the "(NOT CATEGORISED)" label matches rates whose Classification1 is
			// "0".
			return FindLookupRateIXDAZOList().Where(w => w.Classification1 == Stored(c1)).ToList();
		}

		public IList<EntityLookupRateIXDAZO> FindLookupRateIXDAZOList(string c1, string c2)
		{
			// Each overload narrows the one above it, so three arguments apply all three
			// classification tests.
			return FindLookupRateIXDAZOList(c1).Where(w => w.Classification2 == Stored(c2)).ToList();
		}

		public IList<EntityLookupRateIXDAZO> FindLookupRateIXDAZOList(string c1, string c2, string c3)
		{
			return FindLookupRateIXDAZOList(c1, c2).Where(w => w.Classification3 == Stored(c3)).ToList();
		}

		public IList<EntityLookupRateIXDAZO> FindLookupRateIXDAZOList_Description()
		{
			// Re-sorts the project's rates by Description.
			return FindLookupRateIXDAZOList().OrderBy(o => o.Description).ToList();
		}

		public IList<EntityLookupRateIXDAZO> FindLookupRateIXDAZOListForComponentId(string componentId)
		{
			// Exact ComponentId match.
			return FindLookupRateIXDAZOList().Where(w => w.ComponentId == componentId).ToList();
		}

		public IList<EntityLookupRateIXDAZO> FindLookupRateIXDAZOListForComponentIdWildcard(string componentId)
		{
			// Case-insensitive substring match that treats a null ComponentId as empty; an empty
			// search string matches every rate.
			return FindLookupRateIXDAZOList().Where(w => (w.ComponentId ?? "").IndexOf(componentId, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
		}

		public IList<EntityLookupRateIXDAZO> FindLookupRateIXDAZOListForDescription(string description)
		{
			// Same substring rule applied to Description.
			return FindLookupRateIXDAZOList().Where(w => (w.Description ?? "").IndexOf(description, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
		}

		/// <summary>
		/// Counts come from the in-memory filtered lists.
		/// </summary>
		public int CountLookupRateIXDAZO(string c1) { return FindLookupRateIXDAZOList(c1).Count; }
		public int CountLookupRateIXDAZO(string c1, string c2) { return FindLookupRateIXDAZOList(c1, c2).Count; }
		public int CountLookupRateIXDAZO(string c1, string c2, string c3) { return FindLookupRateIXDAZOList(c1, c2, c3).Count; }

		public IList<EntityLookupAttributeIXDAZO> FindLookupAttributeIXDAZOList()
		{
			int intProjectId = General.ProjectId;
			// Attribute lookups follow the same pattern as rates: load for the project, then
			// filter in memory.
			return GetAccessFor<EntityLookupAttributeIXDAZO>().Find(f => f.ProjectId == intProjectId).OrderBy(o => o.ComponentId).ToList();
		}

		public IList<EntityLookupAttributeIXDAZO> FindLookupAttributeIXDAZOList(string c1)
		{
			return FindLookupAttributeIXDAZOList().Where(w => w.Classification1 == Stored(c1)).ToList();
		}

		public IList<EntityLookupAttributeIXDAZO> FindLookupAttributeIXDAZOList(string c1, string c2)
		{
			return FindLookupAttributeIXDAZOList(c1).Where(w => w.Classification2 == Stored(c2)).ToList();
		}

		public IList<EntityLookupAttributeIXDAZO> FindLookupAttributeIXDAZOList(string c1, string c2, string c3)
		{
			return FindLookupAttributeIXDAZOList(c1, c2).Where(w => w.Classification3 == Stored(c3)).ToList();
		}

		public IList<EntityLookupAttributeIXDAZO> FindLookupAttributeIXDAZOListForComponentId(string componentId)
		{
			return FindLookupAttributeIXDAZOList().Where(w => w.ComponentId == componentId).ToList();
		}

		public IList<EntityLookupAttributeIXDAZO> FindLookupAttributeIXDAZOListForDescription(string description)
		{
			// Searches the attribute Name, not a Description.
			return FindLookupAttributeIXDAZOList().Where(w => (w.Name ?? "").IndexOf(description, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
		}

		public int CountLookupAttributeIXDAZO(string c1) { return FindLookupAttributeIXDAZOList(c1).Count; }
		public int CountLookupAttributeIXDAZO(string c1, string c2) { return FindLookupAttributeIXDAZOList(c1, c2).Count; }
		public int CountLookupAttributeIXDAZO(string c1, string c2, string c3) { return FindLookupAttributeIXDAZOList(c1, c2, c3).Count; }

		public IList<EntityLookupValueIXDAZO> FindLookupValueIXDAZOList(string componentId)
		{
			// Values of one attribute in ListOrder; no project filter is applied here.
			return GetAccessFor<EntityLookupValueIXDAZO>().Find(f => f.ComponentId == componentId).OrderBy(o => o.ListOrder).ToList();
		}

		public IList<EntityLookupClassification1IXDAZO> FindLookupClassification1IXDAZOList()
		{
			int intProjectId = General.ProjectId;
			// Classification lists for the current project, each sorted by its own level.
			return GetAccessFor<EntityLookupClassification1IXDAZO>().Find(f => f.ProjectId == intProjectId).OrderBy(o => o.Classification1).ToList();
		}

		public IList<EntityLookupClassification2IXDAZO> FindLookupClassification2IXDAZOList(string c1)
		{
			int intProjectId = General.ProjectId;
			// c1 is compared as given, without Stored.
			return GetAccessFor<EntityLookupClassification2IXDAZO>().Find(f => f.ProjectId == intProjectId && f.Classification1 == c1).OrderBy(o => o.Classification2).ToList();
		}

		public IList<EntityLookupClassification3IXDAZO> FindLookupClassification3IXDAZOList(string c1, string c2)
		{
			int intProjectId = General.ProjectId;
			// c2 goes through Stored before the query; c1 is still compared as given.
			string strC2 = Stored(c2);
			return GetAccessFor<EntityLookupClassification3IXDAZO>().Find(f => f.ProjectId == intProjectId && f.Classification1 == c1 && f.Classification2 == strC2).OrderBy(o => o.Classification3).ToList();
		}

		public IList<EntityLookupAssignToIXDAZO> FindAssignToList()
		{
			// Assignees of this property by UPRN, with no project filter.
			return GetAccessFor<EntityLookupAssignToIXDAZO>().Find(f => f.UPRN == this.Property.UPRN);
		}

		public bool HasDataForAssignTo(string assignTo)
		{
			return GetAccessFor<EntityLookupAssignToIXDAZO>().Exists(f => f.UPRN == this.Property.UPRN && f.AssignTo == assignTo);
		}

		#endregion

		#region Address

		public EntityAddress FindAddress()
		{
			// The address row shares the property's Id.
			return GetAccessFor<EntityAddress>().Get(this.Property.Id);
		}

		public void SaveAddress(ref EntityAddress objData)
		{
			// Only updates; an address is never inserted here.
			GetAccessFor<EntityAddress>().Update(objData);
		}

		#endregion

		#region Attachments

		/// <summary>
		/// A new photo of the selected work (ReferenceId = WorkId); Sync uploads it with the work.
		/// </summary>
		public EntityAttachment InitDataAttachment()
		{
			EntityAttachment data = new EntityAttachment();
			data.PropertyId = Property.Id;
			data.AttachmentId = 0; //This value will be added by the local DB
			data.FileName = "";
			data.Description = "";
			// New photos start hidden and unflagged as changed.
			data.Show = false;
			// Captures WorkId at creation, so the work or answer must be selected first.
			data.ReferenceId = WorkId;
			data.FileType = "Image";
			data.IsDeleted = false;
			data.AttachmentType = strAttachmentType;
			data.DataChanged = false;
			return data;
		}

		/// <summary>
		/// A new photo of the selected answer: ReferenceId is the PropertyInformationIXDAZO row Id
		/// (held in WorkId on that page), which SurveyForms joins on.
		/// </summary>
		public EntityAttachment InitDataAttachment_PI()
		{
			// Only the type differs, so ReferenceId is also taken from WorkId.
			EntityAttachment data = InitDataAttachment();
			data.AttachmentType = strAttachmentType_PI;
			return data;
		}

		private IList<EntityAttachment> FindAttachments(int referenceId, string strType)
		{
			// AttachmentId > 0 leaves out rows without an assigned Id, and deleted rows are
			// skipped; results are sorted by Description.
			return this.objEntityAttachment.Find(f => f.PropertyId == this.Property.Id && f.AttachmentId > 0 && f.ReferenceId == referenceId && f.AttachmentType == strType && f.IsDeleted == false).OrderBy(o => o.Description).ToList();
		}

		/// <summary>
		/// The work and answer photos of one row are told apart only by AttachmentType.
		/// </summary>
		public IList<EntityAttachment> FindAttachments(int workId) { return FindAttachments(workId, strAttachmentType); }
		public IList<EntityAttachment> FindAttachments_PI(int workId) { return FindAttachments(workId, strAttachmentType_PI); }
		public int CountAttachments(int workId) { return FindAttachments(workId).Count; }
		public int CountAttachments_PI(int workId) { return FindAttachments_PI(workId).Count; }

		public EntityAttachment FindAttachment(int workId)
		{
			// The first photo in Description order, or null when there is none.
			return FindAttachments(workId).FirstOrDefault();
		}

		/// <summary>
		/// All of the property's photos that the given photo filter (General.strAttachmentType_*)
		/// shows.
		/// </summary>
		private IList<EntityAttachment> FindAttachmentsForFilter(string strFilter)
		{
			// Maps the filter to a stored type; any other filter gives null, meaning no type
			// restriction.
			string strType = (strFilter == General.strAttachmentType_Project_SOR) ? strAttachmentType
				: (strFilter == General.strAttachmentType_Project_SOR_PI) ? strAttachmentType_PI
				: (strFilter == General.strAttachmentType_Project_WhiteGoods) ? "Project - White Goods" : null;
			int intPropertyId = GetPropertyId();
			// The None filter returns nothing; an unrecognised filter returns every live photo of
			// the property. Without a property, only rows with PropertyId 0 match.
			return this.objEntityAttachment.Find(f => f.PropertyId == intPropertyId && f.AttachmentId > 0 && f.IsDeleted == false)
				.Where(w => strFilter != General.strAttachmentType_None && (strType == null || w.AttachmentType == strType))
				.OrderBy(o => o.Description).ToList();
		}

		/// <summary>
		/// Uses the filter currently held in General.AttachmentType.
		/// </summary>
		public IList<EntityAttachment> FindAttachments() { return FindAttachmentsForFilter(General.AttachmentType); }
		public int CountAttachments(string filter) { return FindAttachmentsForFilter(filter).Count; }

		/// <summary>
		/// As WhiteGoods: AttachmentId decides between update and insert; true only when a row was
		/// updated.
		/// </summary>
		public bool SaveDataAttachment(ref EntityAttachment objDataAttachment)
		{
			int intAttachmentId = this.AttachmentId;
			// Update only when AttachmentId is positive and that row still exists.
			bool blnResult = (intAttachmentId > 0) && objEntityAttachment.Exists(f => f.AttachmentId == intAttachmentId);

			// The row takes this.AttachmentId even on insert, so a new photo is inserted with 0.
			objDataAttachment.AttachmentId = intAttachmentId;
			objDataAttachment.ModifiedOn = DateTime.Now;
			if (blnResult)
			{
				objEntityAttachment.Update(objDataAttachment);
			}
			else
			{
				objEntityAttachment.Insert(objDataAttachment);
			}

			// False after an insert, true after an update.
			return blnResult;
		}

		public void DeleteDataAttachment()
		{
			int intAttachmentId = this.AttachmentId;
			// Nothing is deleted when no photo is selected.
			if (intAttachmentId > 0)
			{
				this.objEntityAttachment.Delete(f => f.AttachmentId == intAttachmentId);
			}
		}

		#endregion
	}
}
