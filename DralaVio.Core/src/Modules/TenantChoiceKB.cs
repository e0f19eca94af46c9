/*
 * Keeps one tenant's kitchen and bathroom preferences for a property and moves them between
 * storage and a transfer object. The record lives in the inherited Entity, which InitData,
 * LoadData, SetData or FromTransferObject must fill before SaveData, SaveUnmodified or
 * ToTransferObject read it. Reads and writes go through the inherited Access, filtered on the
 * property's id. A separate lookup table holds the choice descriptions for each category. Both
 * conversions number a category's rows 1, 2, 3 in ListOrder, so a stored choice id is a position
 * in that list, not a column of the lookup row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core.Transfer;
using System.IO;

namespace DralaVio.Core.Modules
{
	public class TenantChoiceKB : ModuleBase<EntityTenantChoiceKB>
	{
		#region Static Properties

		/// <summary>
		/// Title for the preferences page; FromTransferObject and ToTransferObject do not use it.
		/// </summary>
		public const string strPageTitle = "Tenant's Preferences - Kitchen and Bathroom";

		public const string strGroupNone = "";
		public const string strGroupKitchen = "(Kitchen)";
		public const string strGroupBathroom = "(Bathroom)";

		/// <summary>
		/// The category constants must equal the lookup table's Category text exactly, since every
		/// match below uses plain string equality. A row spelled differently falls into no list.
		/// </summary>
		public const string strCategoryFacias = "Facias";
		public const string strCategoryWorktops = "Worktops";
		public const string strCategoryHandles = "Handles";
		public const string strCategoryPaint = "Paint";
		public const string strCategoryFlooring = "Flooring";
		public const string strCategoryTiles = "Tiles";
		public const string strCategoryWetRoomFlooring = "Wet Room Flooring";

		#endregion

		#region Static Variables

		#endregion

		#region Private Instance Variables

		/// <summary>
		/// Lookup rows of descriptions per category, created once in the constructor and read by
		/// FindTenantChoiceKBList and both conversions.
		/// </summary>
		protected LifespanTableAccess<EntityLookupTenantChoiceKB> objEntityLookupTenantChoiceKB { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Steps of the preferences page, with one numbered part per category in the same order as
		/// the category constants, so Facias is 1 and WetRoomFlooring is 7. Review and End follow
		/// the last category. Finish and _Invalid are aliases of End and None.
		/// </summary>
		public enum PartIndex : short
		{
			None = -1,
			Start = 0,
			Part1 = 1,
			Part2 = 2,
			Part3 = 3,
			Part4 = 4,
			Part5 = 5,
			Part6 = 6,
			Part7 = 7,
			Review = 8,
			End = 9,
			Facias = Part1,
			Worktops = Part2,
			Handles = Part3,
			Paint = Part4,
			Flooring = Part5,
			Tiles = Part6,
			WetRoomFlooring = Part7,
			Finish = End,
			_Invalid = None
		}

		public TenantChoiceKB(Address address)
			: base(address, ModuleEnum.Residence_TenantChoicesKB)
		{
			this.objEntityLookupTenantChoiceKB = LifespanTableAccess<EntityLookupTenantChoiceKB>.Create();
		}

		#endregion

		#region Static Constructors
		#endregion

		#region Public Instance Properties

		public override string Name
		{
			get { return "TenantChoiceKB"; }
		}

		#endregion

		#region Public Methods

		#region Public Instance Methods - Static methods

		#endregion

		#region Public Instance Methods - Utility methods

		/// <summary>
		/// Builds a blank record for the current property and makes it the module's Entity. Every
		/// choice id starts at 0, which matches no position, because positions start at 1.
		/// ToTransferObject therefore sends an empty string for each choice until one is picked.
		/// KitchenRequired defaults to true, and the signature date defaults to the moment of
		/// creation.
		/// </summary>
		public EntityTenantChoiceKB InitData()
		{
			EntityTenantChoiceKB interior;

			interior = new EntityTenantChoiceKB();

			interior = new EntityTenantChoiceKB();

			interior.PropertyId = this.Property.Id;
			interior.SurveyorName = General.SurveyorName;
			interior.OrganisationName = General.OrganisationName;
			interior.TenantName = "";
			interior.TenantTelephone = "";
			interior.TenantEmail = "";
			interior.KitchenRequired = true;
			interior.FaciasChoiceId = 0;
			interior.WorktopsChoiceId = 0;
			interior.HandlesChoiceId = 0;
			interior.PaintKitchenChoiceId = 0;
			interior.PaintBathroomChoiceId = 0;
			interior.FlooringKitchenChoiceId = 0;
			interior.FlooringBathroomChoiceId = 0;
			interior.TilesKitchenChoiceId = 0;
			interior.TilesBathroomChoiceId = 0;
			interior.WetRoomFlooringBathroomChoiceId = 0;
			interior.TenantSignatureFilename = "";
			interior.TenantSignatureDate = DateTime.Now;

			this.Entity = interior;

			return this.Entity;
		}

		public int GetPropertyId()
		{
			return this.Property.Id;
		}

		/// <summary>
		/// Runs a fresh query on every call, so SaveData and SaveUnmodified each cost one extra
		/// lookup before writing.
		/// </summary>
		public bool HasData()
		{
			return this.Access.Find(f => f.PropertyId == this.Property.Id).Count > 0;
		}

		/// <summary>
		/// Returns true only when a stored row exists for the property. If several rows match, the
		/// first one found is used. When none exist, objData and Entity both get a new InitData
		/// record and the result is false, so callers can tell new from loaded data.
		/// </summary>
		public bool LoadData(ref EntityTenantChoiceKB objData)
		{
			IList<EntityTenantChoiceKB> objDatas;
			bool boolData;

			objDatas = this.Access.Find(f => f.PropertyId == this.Property.Id);

			boolData = objDatas.Count > 0;

			if (boolData == true)
			{
				objData = objDatas.First();
			}
			else
			{
				objData = InitData();
			}

			this.Entity = objData;

			return boolData;
		}

		public EntityTenantChoiceKB GetData()
		{
			return this.Entity;
		}

		public void SetData(EntityTenantChoiceKB objData)
		{
			this.Entity = objData;
		}

		/// <summary>
		/// Stamping ModifiedOn makes IsModified report true until SaveUnmodified clears it. Whether
		/// the record is updated or inserted depends on whether any row for the property is stored
		/// at that moment.
		/// </summary>
		public void SaveData()
		{
			this.Entity.ModifiedOn = DateTime.Now;

			if (this.HasData() == true)
			{
				this.Access.Update(this.Entity);
			}
			else
			{
				this.Access.Insert(this.Entity);
			}
		}

		/// <summary>
		/// Convenience overload that loads into Entity and discards the out value.
		/// </summary>
		public bool LoadData()
		{
			EntityTenantChoiceKB objData = null;
			return LoadData(ref objData);
		}

		/// <summary>
		/// Records a sync: LastSyncDate is set to now and ModifiedOn is nulled, so IsModified turns
		/// false. The write then follows the same update-or-insert choice as SaveData.
		/// </summary>
		public void SaveUnmodified()
		{
			this.Entity.LastSyncDate = DateTime.Now;
			this.Entity.ModifiedOn = null;

			if (this.HasData() == true)
			{
				this.Access.Update(this.Entity);
			}
			else
			{
				this.Access.Insert(this.Entity);
			}
		}

		/// <summary>
		/// Uses the given shared connection instead of the module's Access. It first deletes every
		/// row carrying the entity's PropertyId and then inserts, so one row remains for that
		/// property. That PropertyId comes from Entity, not from Property.
		/// </summary>
		public void SaveData(LifespanSharedConnection connection)
		{
			var dbAccess = LifespanTableAccess<EntityTenantChoiceKB>.Create(connection);
			dbAccess.Delete(d => d.PropertyId == this.Entity.PropertyId);
			dbAccess.Insert(this.Entity);
		}

		/// <summary>
		/// False when no Entity is set. A record that was never synced (null LastSyncDate) is
		/// always modified. Otherwise the result depends only on whether ModifiedOn is set.
		/// </summary>
		public bool IsModified
		{
			get
			{
				if (this.Entity != null)
				{
					if (this.Entity.LastSyncDate == null)
						return true;

					return this.Entity.ModifiedOn != null;
				}

				return false;
			}
		}

		/// <summary>
		/// Returns one category's choices in ListOrder. This is the same order both conversions use
		/// to number positions, so index i in this list matches choice id i + 1.
		/// </summary>
		public IList<EntityLookupTenantChoiceKB> FindTenantChoiceKBList(string strCategory)
		{
			return this.objEntityLookupTenantChoiceKB.Find(f => f.Category == strCategory).OrderBy(o => o.ListOrder).ToList();
		}

		#endregion

		#region Shared Methods

		/// <summary>
		/// Builds a new module and record from incoming data, marking it synced now. The
		/// description lists are built the same way as in ToTransferObject, so a description maps
		/// back to the id it was sent out as. Flooring, paint and tiles each share one list between
		/// kitchen and bathroom. Nothing is written to storage here.
		/// </summary>
		public static async Task<TenantChoiceKB> FromTransferObject(Address address, TransferTenantPreferenceKB to)
		{
			TenantChoiceKB mdl;
			Dictionary<string, int> lstFasciaDescription;
			Dictionary<string, int> lstHandleDescription;
			Dictionary<string, int> lstPaintDescription;
			Dictionary<string, int> lstFlooringDescription;
			Dictionary<string, int> lstTileDescription;
			Dictionary<string, int> lstWorktopDescription;
			Dictionary<string, int> lstWetRoomFlooringDescription;

			mdl = new TenantChoiceKB(address);
			mdl.Entity = new EntityTenantChoiceKB();
			mdl.Entity.PropertyId = address.Id;
			mdl.Entity.LastSyncDate = DateTime.Now;
			var lookupAll = mdl.objEntityLookupTenantChoiceKB.GetAll().OrderBy(o => o.ListOrder);
			lstFasciaDescription = new Dictionary<string, int>();
			lstHandleDescription = new Dictionary<string, int>();
			lstPaintDescription = new Dictionary<string, int>();
			lstFlooringDescription = new Dictionary<string, int>();
			lstTileDescription = new Dictionary<string, int>();
			lstWorktopDescription = new Dictionary<string, int>();
			lstWetRoomFlooringDescription = new Dictionary<string, int>();

			// Descriptions map to the 1-based position in ListOrder within the category, the id the
			// page stores and ToTransferObject reads. Dictionary.Add throws if two lookup
			// rows in one category share a description. Rows whose category matches none of the
			// constants are ignored.
			foreach (var i in lookupAll)
			{
				if (i.Category == strCategoryFacias)
				{
					lstFasciaDescription.Add(i.Description, lstFasciaDescription.Count + 1);
				}
				else if (i.Category == strCategoryFlooring)
				{
					lstFlooringDescription.Add(i.Description, lstFlooringDescription.Count + 1);
				}
				else if (i.Category == strCategoryHandles)
				{
					lstHandleDescription.Add(i.Description, lstHandleDescription.Count + 1);
				}
				else if (i.Category == strCategoryPaint)
				{
					lstPaintDescription.Add(i.Description, lstPaintDescription.Count + 1);
				}
				else if (i.Category == strCategoryTiles)
				{
					lstTileDescription.Add(i.Description, lstTileDescription.Count + 1);
				}
				else if (i.Category == strCategoryWetRoomFlooring)
				{
					lstWetRoomFlooringDescription.Add(i.Description, lstWetRoomFlooringDescription.Count + 1);
				}
				else if (i.Category == strCategoryWorktops)
				{
					lstWorktopDescription.Add(i.Description, lstWorktopDescription.Count + 1);
				}
			}

			// Blank or missing incoming values leave the field as the new entity holds it;
			// InitData's defaults are not applied here.
			if (string.IsNullOrWhiteSpace(to.SurveyorName) == false)
				mdl.Entity.SurveyorName = to.SurveyorName;

			if (string.IsNullOrWhiteSpace(to.OrganisationName) == false)
				mdl.Entity.OrganisationName = to.OrganisationName;

			if (string.IsNullOrWhiteSpace(to.TenantName) == false)
				mdl.Entity.TenantName = to.TenantName;

			if (string.IsNullOrWhiteSpace(to.TenantTelephone) == false)
				mdl.Entity.TenantTelephone = to.TenantTelephone;

			if (string.IsNullOrWhiteSpace(to.TenantEmail) == false)
				mdl.Entity.TenantEmail = to.TenantEmail;

			if (to.TenantSignatureDate != null)
				mdl.Entity.TenantSignatureDate = to.TenantSignatureDate.Value;

			if (to.IsKitchenRequired != null)
				mdl.Entity.KitchenRequired = to.IsKitchenRequired.Value;

			// A description not found in its category list gives 0, the "no choice" id, rather
			// than an error.
			if (string.IsNullOrWhiteSpace(to.FasciaChoice) == false)
				mdl.Entity.FaciasChoiceId = mdl.FindChoiceFromLookup(to.FasciaChoice, lstFasciaDescription);

			if (string.IsNullOrWhiteSpace(to.FlooringBathroomChoice) == false)
				mdl.Entity.FlooringBathroomChoiceId = mdl.FindChoiceFromLookup(to.FlooringBathroomChoice, lstFlooringDescription);

			if (string.IsNullOrWhiteSpace(to.FlooringKitchenChoice) == false)
				mdl.Entity.FlooringKitchenChoiceId = mdl.FindChoiceFromLookup(to.FlooringKitchenChoice, lstFlooringDescription);

			if (string.IsNullOrWhiteSpace(to.HandlesChoice) == false)
				mdl.Entity.HandlesChoiceId = mdl.FindChoiceFromLookup(to.HandlesChoice, lstHandleDescription);

			if (string.IsNullOrWhiteSpace(to.PaintBathroomChoice) == false)
				mdl.Entity.PaintBathroomChoiceId = mdl.FindChoiceFromLookup(to.PaintBathroomChoice, lstPaintDescription);

			if (string.IsNullOrWhiteSpace(to.PaintKitchenChoice) == false)
				mdl.Entity.PaintKitchenChoiceId = mdl.FindChoiceFromLookup(to.PaintKitchenChoice, lstPaintDescription);

			if (string.IsNullOrWhiteSpace(to.TileBathroomChoice) == false)
				mdl.Entity.TilesBathroomChoiceId = mdl.FindChoiceFromLookup(to.TileBathroomChoice, lstTileDescription);

			if (string.IsNullOrWhiteSpace(to.TileKitchenChoice) == false)
				mdl.Entity.TilesKitchenChoiceId = mdl.FindChoiceFromLookup(to.TileKitchenChoice, lstTileDescription);

			if (string.IsNullOrWhiteSpace(to.WetRoomFloorChoice) == false)
				mdl.Entity.WetRoomFlooringBathroomChoiceId = mdl.FindChoiceFromLookup(to.WetRoomFloorChoice, lstWetRoomFlooringDescription);

			if (string.IsNullOrWhiteSpace(to.WorktopChoice) == false)
				mdl.Entity.WorktopsChoiceId = mdl.FindChoiceFromLookup(to.WorktopChoice, lstWorktopDescription);

			// The signature file is only saved when both the contents and the filename are
			// present. The entity then keeps the filename that FileFromBase64 returns.
			if ((to.TenantSignature != null) && (string.IsNullOrWhiteSpace(to.TenantSignature.Contents) == false) && (string.IsNullOrWhiteSpace(to.TenantSignature.Filename) == false))
			{
				Utility u = new Utility();
				mdl.Entity.TenantSignatureFilename = await u.FileFromBase64(to.TenantSignature.Filename, to.TenantSignature.Contents);
			}
			return mdl;
		}

		/// <summary>
		/// Turns the current Entity into transfer form. It rebuilds the position-to-description
		/// lists from the lookup table on each call, so a reordered ListOrder changes which
		/// description a stored id yields. For example, Facias rows with ListOrder 3, 7 and 9
		/// become ids 1, 2 and 3, and a stored FaciasChoiceId of 2 sends the second description.
		/// </summary>
		public async Task<TransferTenantPreferenceKB> ToTransferObject()
		{
			List<EntityLookupTenantChoiceKB> lookupAll;
			Dictionary<int, string> lstFasciaDescription;
			Dictionary<int, string> lstHandleDescription;
			Dictionary<int, string> lstPaintDescription;
			Dictionary<int, string> lstFlooringDescription;
			Dictionary<int, string> lstTileDescription;
			Dictionary<int, string> lstWorktopDescription;
			Dictionary<int, string> lstWetRoomFlooringDescription;

			lookupAll = this.objEntityLookupTenantChoiceKB.GetAll().OrderBy(o => o.ListOrder).ToList();
			lstFasciaDescription = new Dictionary<int, string>();
			lstHandleDescription = new Dictionary<int, string>();
			lstPaintDescription = new Dictionary<int, string>();
			lstFlooringDescription = new Dictionary<int, string>();
			lstTileDescription = new Dictionary<int, string>();
			lstWorktopDescription = new Dictionary<int, string>();
			lstWetRoomFlooringDescription = new Dictionary<int, string>();

			foreach (var i in lookupAll)
			{
				if (i.Category == strCategoryFacias)
				{
					lstFasciaDescription.Add(lstFasciaDescription.Count + 1, i.Description);
				}
				else if (i.Category == strCategoryFlooring)
				{
					lstFlooringDescription.Add(lstFlooringDescription.Count + 1 , i.Description);
				}
				else if (i.Category == strCategoryHandles)
				{
					lstHandleDescription.Add(lstHandleDescription.Count + 1, i.Description);
				}
				else if (i.Category == strCategoryPaint)
				{
					lstPaintDescription.Add(lstPaintDescription.Count + 1, i.Description);
				}
				else if (i.Category == strCategoryTiles)
				{
					lstTileDescription.Add(lstTileDescription.Count + 1, i.Description);
				}
				else if (i.Category == strCategoryWetRoomFlooring)
				{
					lstWetRoomFlooringDescription.Add(lstWetRoomFlooringDescription.Count + 1, i.Description);
				}
				else if (i.Category == strCategoryWorktops)
				{
					lstWorktopDescription.Add(lstWorktopDescription.Count + 1, i.Description);
				}
			}

			var to = new TransferTenantPreferenceKB();
			to.UPRN = this.Property.UPRN;
			to.OrganisationName = this.Entity.OrganisationName;
			to.SurveyorName = this.Entity.SurveyorName;
			// SurveyDate is filled from the tenant's signature date, because the record holds no
			// separate survey date.
			to.SurveyDate = this.Entity.TenantSignatureDate;
			to.TenantName = this.Entity.TenantName;
			to.TenantTelephone = this.Entity.TenantTelephone;
			to.TenantEmail = this.Entity.TenantEmail;
			to.IsKitchenRequired = this.Entity.KitchenRequired;
			to.FasciaChoice = FetchChoiceFromLookup(this.Entity.FaciasChoiceId, lstFasciaDescription);
			to.FlooringBathroomChoice = FetchChoiceFromLookup(this.Entity.FlooringBathroomChoiceId, lstFlooringDescription);
			to.FlooringKitchenChoice = FetchChoiceFromLookup(this.Entity.FlooringKitchenChoiceId, lstFlooringDescription);
			to.HandlesChoice = FetchChoiceFromLookup(this.Entity.HandlesChoiceId, lstHandleDescription);
			to.PaintBathroomChoice = FetchChoiceFromLookup(this.Entity.PaintBathroomChoiceId, lstPaintDescription);
			to.PaintKitchenChoice = FetchChoiceFromLookup(this.Entity.PaintKitchenChoiceId, lstPaintDescription);
			to.TileBathroomChoice = FetchChoiceFromLookup(this.Entity.TilesBathroomChoiceId, lstTileDescription);
			to.TileKitchenChoice = FetchChoiceFromLookup(this.Entity.TilesKitchenChoiceId, lstTileDescription);
			to.WetRoomFloorChoice = FetchChoiceFromLookup(this.Entity.WetRoomFlooringBathroomChoiceId, lstWetRoomFlooringDescription);
			to.WorktopChoice = FetchChoiceFromLookup(this.Entity.WorktopsChoiceId, lstWorktopDescription);
			to.TenantSignatureDate = this.Entity.TenantSignatureDate;

			// Only the name part of the stored path is sent, so a stored path ending in "sig.png"
			// goes out as "sig.png". The contents are still read from the full stored path.
			if (string.IsNullOrWhiteSpace(this.Entity.TenantSignatureFilename) == false)
			{
				Utility u = new Utility();
				to.TenantSignature = new TransferInlineFile();
				to.TenantSignature.Filename = Path.GetFileName(this.Entity.TenantSignatureFilename);
				to.TenantSignature.Contents = await u.FileToBase64(this.Entity.TenantSignatureFilename);
			}

			return to;
		}

		/// <summary>
		/// An id of 0, or any id past the category's count, yields an empty string.
		/// </summary>
		private string FetchChoiceFromLookup(int id, IDictionary<int,string> lookup)
		{
			if(lookup.ContainsKey(id))
				return lookup[id];

			return string.Empty;
		}

		/// <summary>
		/// Uses the dictionary's default ordinal comparer, so the match is exact and
		/// case-sensitive. "Oak" and "oak" are different keys, and an unmatched description gives
		/// 0.
		/// </summary>
		private int FindChoiceFromLookup(string description, IDictionary<string,int> lookup)
		{
			if (lookup.ContainsKey(description))
				return lookup[description];

			return 0;
		}

		#endregion

		#endregion // Public functions

	}
}
