/*
 * Keeps one white-appliance assessment record per property, holding it in the inherited Entity and
 * reading or writing it through the inherited Access table. LoadData or InitData fill Entity
 * first; SaveData, SaveUnmodified and ToTransferObject then read it, and IsModified judges it from
 * LastSyncDate and ModifiedOn. FromTransferObject goes the other way: it builds a detached module
 * from a transfer object and writes a base64 signature back to a file. Photo attachments live in a
 * separate table, and the AttachmentId property picks the row that SaveDataAttachment and
 * DeleteDataAttachment act on, so it must be set before either is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DralaVio.Access;
using DralaVio.Access.Entities;
using Xamarin.Forms;
using DralaVio.Core.Transfer;
using System.IO;

namespace DralaVio.Core.Modules
{
	public class WhiteGoods : ModuleBase<EntityWhiteGoods>
	{

		public const string strPageTitle = "Tenant's White Appliances Assessment";
		/// <summary>
		/// Table access for attachment rows, built in the constructor without a shared connection;
		/// FindAttachments, SaveDataAttachment and DeleteDataAttachment all go through it.
		/// </summary>
		protected LifespanTableAccess<EntityAttachment> objEntityAttachment { get; set; }
		/// <summary>
		/// Passes the residence white-goods module value to the base, which supplies the Property,
		/// General, Entity and Access members used throughout.
		/// </summary>
		public WhiteGoods(Address address)
			: base(address, ModuleEnum.Residence_WhiteGoods)
		{
			objEntityAttachment = LifespanTableAccess<EntityAttachment>.Create();
		}

		public override string Name { get { return "WhiteGoods"; } }

		/// <summary>
		/// Builds a default record and makes it the current Entity, but does not store it; it
		/// reaches the table only when SaveData or SaveUnmodified runs later. Cooker,
		/// fridge-freezer and washing machine start as present, while dishwasher, separate freezer
		/// and tumble dryer start as absent.
		/// </summary>
		public EntityWhiteGoods InitData()
		{
			// Create a new white goods entity with default values

			EntityWhiteGoods data = new EntityWhiteGoods();
			// Property must already be set by the base class, since the new record is keyed to its
			// Id.
			data.PropertyId = Property.Id;
			data.SurveyorName = General.SurveyorName;
			data.OrganisationName = General.OrganisationName;
			data.TenantName = "";
			data.TenantTelephone = "";
			data.TenantEmail = "";
			data.Cooker_Present = true;
			data.Cooker_Manufacturer = "";
			data.Cooker_Model = "";
			data.Cooker_PurchaseDate = DateTime.Now;
			// Each warranty field starts as the literal "(NOT RECORDED)" rather than empty, unlike
			// the other text fields.
			data.Cooker_WarrantyPeriod = "(NOT RECORDED)";
			data.Cooker_ExtendedWarrantyPeriod = "(NOT RECORDED)";
			data.Cooker_RepairsDuringLastYear = "";
			data.Cooker_DentsAndScratches = "";
			data.Cooker_MovingArrangements = "";
			data.DishWasher_Present = false;
			data.DishWasher_Manufacturer = "";
			data.DishWasher_Model = "";
			data.DishWasher_PurchaseDate = DateTime.Now;
			data.DishWasher_WarrantyPeriod = "(NOT RECORDED)";
			data.DishWasher_ExtendedWarrantyPeriod = "(NOT RECORDED)";
			data.DishWasher_RepairsDuringLastYear = "";
			data.DishWasher_DentsAndScratches = "";
			data.DishWasher_MovingArrangements = "";
			data.FridgeFreezer_Present = true;
			data.FridgeFreezer_Manufacturer = "";
			data.FridgeFreezer_Model = "";
			data.FridgeFreezer_PurchaseDate = DateTime.Now;
			data.FridgeFreezer_WarrantyPeriod = "(NOT RECORDED)";
			data.FridgeFreezer_ExtendedWarrantyPeriod = "(NOT RECORDED)";
			data.FridgeFreezer_RepairsDuringLastYear = "";
			data.FridgeFreezer_DentsAndScratches = "";
			data.FridgeFreezer_MovingArrangements = "";
			data.SeparateFreezer_Present = false;
			data.SeparateFreezer_Manufacturer = "";
			data.SeparateFreezer_Model = "";
			data.SeparateFreezer_PurchaseDate = DateTime.Now;
			data.SeparateFreezer_WarrantyPeriod = "(NOT RECORDED)";
			data.SeparateFreezer_ExtendedWarrantyPeriod = "(NOT RECORDED)";
			data.SeparateFreezer_RepairsDuringLastYear = "";
			data.SeparateFreezer_DentsAndScratches = "";
			data.SeparateFreezer_MovingArrangements = "";
			data.WashingMachine_Present = true;
			data.WashingMachine_Manufacturer = "";
			data.WashingMachine_Model = "";
			data.WashingMachine_PurchaseDate = DateTime.Now;
			data.WashingMachine_WarrantyPeriod = "(NOT RECORDED)";
			data.WashingMachine_ExtendedWarrantyPeriod = "(NOT RECORDED)";
			data.WashingMachine_RepairsDuringLastYear = "";
			data.WashingMachine_DentsAndScratches = "";
			data.WashingMachine_MovingArrangements = "";
			data.TumbleDryer_Present = false;
			data.TumbleDryer_Manufacturer = "";
			data.TumbleDryer_Model = "";
			data.TumbleDryer_PurchaseDate = DateTime.Now;
			data.TumbleDryer_WarrantyPeriod = "(NOT RECORDED)";
			data.TumbleDryer_ExtendedWarrantyPeriod = "(NOT RECORDED)";
			data.TumbleDryer_RepairsDuringLastYear = "";
			data.TumbleDryer_DentsAndScratches = "";
			data.TumbleDryer_MovingArrangements = "";
			data.TenantSignatureFilename = "";
			data.TenantSignatureDate = DateTime.Now;

			this.Entity = data;
			return this.Entity;
		}

		/// <summary>
		/// Returns a fresh attachment without storing it or keeping it on the module; the caller
		/// passes it to SaveDataAttachment. The AttachmentType text must match the filter in
		/// FindAttachments exactly, or the saved row will never be listed.
		/// </summary>
		public EntityAttachment InitDataAttachment()
		{
			// Create a new attachment entity with default values
			EntityAttachment data = new EntityAttachment();
			data.PropertyId = Property.Id;
			data.AttachmentId = 0; //This value will be added by the local DB
			data.FileName = "";
			data.Description = "";
			data.Show = false;
			// SaveDataAttachment overwrites AttachmentId with the AttachmentId property before
			// saving, so the zero set above only lasts until then.
			data.ReferenceId = 0;
			data.FileType = "Image";
			data.IsDeleted = false;
			data.AttachmentType = "Project - White Goods";
			data.DataChanged = false;
			return data;
		}
		public int GetPropertyId()
		{
			return this.Property.Id;
		}
		/// <summary>
		/// Id of the attachment currently being edited; zero means none, which sends
		/// SaveDataAttachment down the insert path and makes DeleteDataAttachment do nothing.
		/// </summary>
		int intAttachmentId = 0;
		public int AttachmentId
		{
			get
			{
				return intAttachmentId;
			}
			set
			{
				intAttachmentId = value;
			}
		}
		/// <summary>
		/// Re-queries the table on every call; any number of rows for the property above zero
		/// counts as true.
		/// </summary>
		public bool HasData()
		{
			// Get the white goods data for this property
			return this.Access.Find(f => f.PropertyId == this.Property.Id).Count > 0;
		}

		/// <summary>
		/// Returns true when a stored record was found and false when a default had to be built. If
		/// several rows share the property id, only the first returned by Find is used. A new
		/// default is not saved here.
		/// </summary>
		public bool LoadData(ref EntityWhiteGoods objData)
		{
			// Get the white goods data for this property
			IList<EntityWhiteGoods> data = this.Access.Find(f => f.PropertyId == this.Property.Id);
			bool blnResult = data.Count > 0;
			if (blnResult)
			{
				// Exists
				objData = data.First();
			}
			else
			{
				// Create a new one
				objData = InitData();
			}

			// Covers the found case as well; after InitData this assignment repeats what InitData
			// already did.
			this.Entity = objData;
			return blnResult;
		}


		/// <summary>
		/// For callers that only need Entity filled and the found flag, not the record itself.
		/// </summary>
		public bool LoadData()
		{
			EntityWhiteGoods objData = null;
			return LoadData(ref objData);
		}

		public EntityWhiteGoods GetData()
		{
			return this.Entity;
		}
		/// <summary>
		/// Replaces the held record in memory only; nothing is written until a save method runs.
		/// </summary>
		public void SetData(EntityWhiteGoods objData)
		{
			this.Entity = objData;
		}
		/// <summary>
		/// Stamping ModifiedOn is what makes IsModified report true for a record that has been
		/// synced before. Whether to update or insert is decided by querying the table by
		/// Property.Id at save time.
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
		/// Replaces the stored record instead of updating it: every row for the entity's property
		/// is deleted on the given shared connection, then Entity is inserted once, so duplicates
		/// collapse to a single row. This path leaves ModifiedOn and LastSyncDate as they are, and
		/// it keys on Entity.PropertyId rather than Property.Id.
		/// </summary>
		public void SaveData(LifespanSharedConnection connection)
		{
			var transferAccess = LifespanTableAccess<EntityWhiteGoods>.Create(connection);

			transferAccess.Delete(d => d.PropertyId == this.Entity.PropertyId);
			transferAccess.Insert(this.Entity);
		}

		/// <summary>
		/// Marks the record as synced and unmodified before storing it, so IsModified reads false
		/// afterwards until SaveData stamps ModifiedOn again.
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
		/// Lists only positive-id, not-deleted white-goods attachments for this property, sorted by
		/// Description.
		/// </summary>
		public IList<EntityAttachment> FindAttachments()
		{
			return this.objEntityAttachment.Find(f => f.PropertyId == this.Property.Id && f.AttachmentId > 0 && f.AttachmentType == "Project - White Goods" && f.IsDeleted == false).OrderBy(o => o.Description).ToList();
		}
		/// <summary>
		/// Returns true when an existing row was updated and false when a new one was inserted. For
		/// example, with AttachmentId 12 and a stored row, the clause "AttachmentId = 12" matches,
		/// so Update runs and the result is true. With AttachmentId 0, no lookup happens and the
		/// row is inserted with id 0.
		/// </summary>
		public bool SaveDataAttachment(ref EntityAttachment objDataAttachment)
		{
			//Determine if data exists
			string strTableName = "Attachment";
			string strWhereClause = "AttachmentId = " + this.AttachmentId;
			// The lookup is skipped for non-positive ids, so those always insert.
			bool blnResult = (AttachmentId > 0) ? objEntityAttachment.HasRecords(strTableName, strWhereClause) : false;

			//Save data
			objDataAttachment.AttachmentId = AttachmentId;
			if (blnResult)
			{
				objEntityAttachment.Update(objDataAttachment);
			}
			else
			{
				objEntityAttachment.Insert(objDataAttachment);
			}

			return blnResult;
		}
		/// <summary>
		/// Removes the row through a raw table/where-clause delete instead of setting IsDeleted,
		/// and only when the id is positive and a matching row exists.
		/// </summary>
		public void DeleteDataAttachment()
		{
			if (AttachmentId > 0)
			{
				// Update if Attachment Found
				string strTableName = "Attachment";
				string strWhereClause = "AttachmentId = " + AttachmentId;
				if (this.objEntityAttachment.HasRecords(strTableName, strWhereClause))
				{
					this.objEntityAttachment.Delete(strTableName, strWhereClause);
				}
			}
		}
		/// <summary>
		/// A null Entity reads as unmodified. A record never synced (LastSyncDate null) always
		/// counts as modified. A synced one counts only while ModifiedOn is set. Traced:
		/// FromTransferObject sets LastSyncDate and clears ModifiedOn, giving false; a later
		/// SaveData sets ModifiedOn, giving true; SaveUnmodified brings it back to false.
		/// </summary>
		public bool IsModified
		{
			get
			{
				bool blnResult = false;
				if (Entity != null)
				{
					if (Entity.LastSyncDate != null)
					{
						blnResult = (Entity.ModifiedOn != null);
					}
					else
					{
						blnResult = true;
					}
				}
				return blnResult;
			}
		}

		/// <summary>
		/// Copies every field of the held Entity into the transfer shape, so LoadData or SetData
		/// must have run first. Appliance date and flag fields go across as they stand, and the
		/// signature is attached inline only when a file name is recorded.
		/// </summary>
		public async Task<TransferWhiteAppliances> ToTransferObject()
		{
			TransferWhiteAppliances to = new TransferWhiteAppliances();

			to.CookerDentsAndScratches = (Entity.Cooker_DentsAndScratches);
			to.CookerExtendedWarrantyPeriod = (Entity.Cooker_ExtendedWarrantyPeriod);
			to.CookerManufacturer = (Entity.Cooker_Manufacturer);
			to.CookerModel = (Entity.Cooker_Model);
			to.CookerMovingArrangements = (Entity.Cooker_MovingArrangements);
			to.CookerPresent = (Entity.Cooker_Present);
			to.CookerPurchaseDate = (Entity.Cooker_PurchaseDate);
			to.CookerRepairsDuringLastYear = (Entity.Cooker_RepairsDuringLastYear);
			to.CookerWarrantyPeriod = (Entity.Cooker_WarrantyPeriod);
			to.DishWasherDentsAndScratches = (Entity.DishWasher_DentsAndScratches);
			to.DishWasherExtendedWarrantyPeriod = (Entity.DishWasher_ExtendedWarrantyPeriod);
			to.DishWasherManufacturer = (Entity.DishWasher_Manufacturer);
			to.DishWasherModel = (Entity.DishWasher_Model);
			to.DishWasherMovingArrangements = (Entity.DishWasher_MovingArrangements);
			to.DishWasherPresent = (Entity.DishWasher_Present);
			to.DishWasherPurchaseDate = (Entity.DishWasher_PurchaseDate);
			to.DishWasherRepairsDuringLastYear = (Entity.DishWasher_RepairsDuringLastYear);
			to.DishWasherWarrantyPeriod = (Entity.DishWasher_WarrantyPeriod);
			to.FridgeFreezerDentsAndScratches = (Entity.FridgeFreezer_DentsAndScratches);
			to.FridgeFreezerExtendedWarrantyPeriod = (Entity.FridgeFreezer_ExtendedWarrantyPeriod);
			to.FridgeFreezerManufacturer = (Entity.FridgeFreezer_Manufacturer);
			to.FridgeFreezerModel = (Entity.FridgeFreezer_Model);
			to.FridgeFreezerMovingArrangements = (Entity.FridgeFreezer_MovingArrangements);
			to.FridgeFreezerPresent = (Entity.FridgeFreezer_Present);
			to.FridgeFreezerPurchaseDate = (Entity.FridgeFreezer_PurchaseDate);
			to.FridgeFreezerRepairsDuringLastYear = (Entity.FridgeFreezer_RepairsDuringLastYear);
			to.FridgeFreezerWarrantyPeriod = (Entity.FridgeFreezer_WarrantyPeriod);
			to.OrganisationName = (Entity.OrganisationName);
			to.SeparateFreezerDentsAndScratches = (Entity.SeparateFreezer_DentsAndScratches);
			to.SeparateFreezerExtendedWarrantyPeriod = (Entity.SeparateFreezer_ExtendedWarrantyPeriod);
			to.SeparateFreezerManufacturer = (Entity.SeparateFreezer_Manufacturer);
			to.SeparateFreezerModel = (Entity.SeparateFreezer_Model);
			to.SeparateFreezerMovingArrangements = (Entity.SeparateFreezer_MovingArrangements);
			to.SeparateFreezerPresent = (Entity.SeparateFreezer_Present);
			to.SeparateFreezerPurchaseDate = (Entity.SeparateFreezer_PurchaseDate);
			to.SeparateFreezerRepairsDuringLastYear = (Entity.SeparateFreezer_RepairsDuringLastYear);
			to.SeparateFreezerWarrantyPeriod = (Entity.SeparateFreezer_WarrantyPeriod);
			to.TumbleDryerDentsAndScratches = (Entity.TumbleDryer_DentsAndScratches);
			to.TumbleDryerExtendedWarrantyPeriod = (Entity.TumbleDryer_ExtendedWarrantyPeriod);
			to.TumbleDryerManufacturer = (Entity.TumbleDryer_Manufacturer);
			to.TumbleDryerModel = (Entity.TumbleDryer_Model);
			to.TumbleDryerMovingArrangements = (Entity.TumbleDryer_MovingArrangements);
			to.TumbleDryerPresent = (Entity.TumbleDryer_Present);
			to.TumbleDryerPurchaseDate = (Entity.TumbleDryer_PurchaseDate);
			to.TumbleDryerRepairsDuringLastYear = (Entity.TumbleDryer_RepairsDuringLastYear);
			to.TumbleDryerWarrantyPeriod = (Entity.TumbleDryer_WarrantyPeriod);
			to.WashingMachineDentsAndScratches = (Entity.WashingMachine_DentsAndScratches);
			to.WashingMachineExtendedWarrantyPeriod = (Entity.WashingMachine_ExtendedWarrantyPeriod);
			to.WashingMachineManufacturer = (Entity.WashingMachine_Manufacturer);
			to.WashingMachineModel = (Entity.WashingMachine_Model);
			to.WashingMachineMovingArrangements = (Entity.WashingMachine_MovingArrangements);
			to.WashingMachinePresent = (Entity.WashingMachine_Present);
			to.WashingMachinePurchaseDate = (Entity.WashingMachine_PurchaseDate);
			to.WashingMachineRepairsDuringLastYear = (Entity.WashingMachine_RepairsDuringLastYear);
			to.WashingMachineWarrantyPeriod = (Entity.WashingMachine_WarrantyPeriod);
			// The transfer's SurveyDate has no field of its own and is taken from the tenant
			// signature date.
			to.SurveyDate = (Entity.TenantSignatureDate);
			to.SurveyorName = (Entity.SurveyorName);
			to.TenantEmail = (Entity.TenantEmail);
			to.TenantName = (Entity.TenantName);
			to.TenantSignatureDate = (Entity.TenantSignatureDate);
			to.TenantTelephone = (Entity.TenantTelephone);


			// convert signature files:

			if (!String.IsNullOrWhiteSpace(Entity.TenantSignatureFilename))
			{
				Utility u = new Utility();
				
				to.TenantSignature = new TransferInlineFile();
				// Only the bare file name is sent, not the local directory, next to the file's
				// base64 contents.
				to.TenantSignature.Filename = Path.GetFileName(Entity.TenantSignatureFilename);
				to.TenantSignature.Contents = await u.FileToBase64(Entity.TenantSignatureFilename);
			}


			return to;

		}

		/// <summary>
		/// Builds a new module whose Entity is filled only from the transfer object, not from
		/// InitData defaults, and stores nothing; the caller must save it, for example with
		/// SaveData(connection). The record is stamped as just synced and unmodified, so IsModified
		/// reads false.
		/// </summary>
		public async static Task<WhiteGoods> FromTransferObject(Address address, TransferWhiteAppliances to)
		{
			WhiteGoods wg = new WhiteGoods(address);

			wg.Entity = new EntityWhiteGoods();
			// The property id comes from the passed address, not from the module's Property
			// member.
			wg.Entity.PropertyId = address.Id;

			wg.Entity.LastSyncDate = DateTime.Now;
			wg.Entity.ModifiedOn = null;

			wg.Entity.SurveyorName = to.SurveyorName;
			wg.Entity.TenantEmail = (to.TenantEmail);
			wg.Entity.TenantTelephone = (to.TenantTelephone);
			wg.Entity.TenantName = (to.TenantName);
			// Missing dates become DateTime.MinValue and missing presence flags become false,
			// instead of the current time or the InitData defaults.
			wg.Entity.TenantSignatureDate = to.TenantSignatureDate ?? DateTime.MinValue;
			wg.Entity.OrganisationName = to.OrganisationName;
			wg.Entity.Cooker_DentsAndScratches = to.CookerDentsAndScratches;
			wg.Entity.Cooker_ExtendedWarrantyPeriod = to.CookerExtendedWarrantyPeriod;
			wg.Entity.Cooker_Manufacturer = to.CookerManufacturer;
			wg.Entity.Cooker_Model = to.CookerModel;
			wg.Entity.Cooker_MovingArrangements = to.CookerMovingArrangements;
			wg.Entity.Cooker_Present = to.CookerPresent ?? false;
			wg.Entity.Cooker_PurchaseDate = to.CookerPurchaseDate ?? DateTime.MinValue;
			wg.Entity.Cooker_RepairsDuringLastYear = to.CookerRepairsDuringLastYear;
			wg.Entity.Cooker_WarrantyPeriod = to.CookerWarrantyPeriod;
			wg.Entity.DishWasher_DentsAndScratches = to.DishWasherDentsAndScratches;
			wg.Entity.DishWasher_ExtendedWarrantyPeriod = to.DishWasherExtendedWarrantyPeriod;
			wg.Entity.DishWasher_Manufacturer = to.DishWasherManufacturer;
			wg.Entity.DishWasher_Model = to.DishWasherModel;
			wg.Entity.DishWasher_MovingArrangements = to.DishWasherMovingArrangements;
			wg.Entity.DishWasher_Present = to.DishWasherPresent ?? false;
			wg.Entity.DishWasher_PurchaseDate = to.DishWasherPurchaseDate ?? DateTime.MinValue;
			wg.Entity.DishWasher_RepairsDuringLastYear = to.DishWasherRepairsDuringLastYear;
			wg.Entity.DishWasher_WarrantyPeriod = to.DishWasherWarrantyPeriod;
			wg.Entity.FridgeFreezer_DentsAndScratches = to.FridgeFreezerDentsAndScratches;
			wg.Entity.FridgeFreezer_ExtendedWarrantyPeriod = to.FridgeFreezerExtendedWarrantyPeriod;
			wg.Entity.FridgeFreezer_Manufacturer = to.FridgeFreezerManufacturer;
			wg.Entity.FridgeFreezer_Model = to.FridgeFreezerModel;
			wg.Entity.FridgeFreezer_MovingArrangements = to.FridgeFreezerMovingArrangements;
			wg.Entity.FridgeFreezer_Present = to.FridgeFreezerPresent ?? false;
			wg.Entity.FridgeFreezer_PurchaseDate = to.FridgeFreezerPurchaseDate ?? DateTime.MinValue;
			wg.Entity.FridgeFreezer_RepairsDuringLastYear = to.FridgeFreezerRepairsDuringLastYear;
			wg.Entity.FridgeFreezer_WarrantyPeriod = to.FridgeFreezerWarrantyPeriod;
			wg.Entity.SeparateFreezer_DentsAndScratches = to.SeparateFreezerDentsAndScratches;
			wg.Entity.SeparateFreezer_ExtendedWarrantyPeriod = to.SeparateFreezerExtendedWarrantyPeriod;
			wg.Entity.SeparateFreezer_Manufacturer = to.SeparateFreezerManufacturer;
			wg.Entity.SeparateFreezer_Model = to.SeparateFreezerModel;
			wg.Entity.SeparateFreezer_MovingArrangements = to.SeparateFreezerMovingArrangements;
			wg.Entity.SeparateFreezer_Present = to.SeparateFreezerPresent ?? false;
			wg.Entity.SeparateFreezer_PurchaseDate = to.SeparateFreezerPurchaseDate ?? DateTime.MinValue;
			wg.Entity.SeparateFreezer_RepairsDuringLastYear = to.SeparateFreezerRepairsDuringLastYear;
			wg.Entity.SeparateFreezer_WarrantyPeriod = to.SeparateFreezerWarrantyPeriod;
			wg.Entity.TumbleDryer_DentsAndScratches = to.TumbleDryerDentsAndScratches;
			wg.Entity.TumbleDryer_ExtendedWarrantyPeriod = to.TumbleDryerExtendedWarrantyPeriod;
			wg.Entity.TumbleDryer_Manufacturer = to.TumbleDryerManufacturer;
			wg.Entity.TumbleDryer_Model = to.TumbleDryerModel;
			wg.Entity.TumbleDryer_MovingArrangements = to.TumbleDryerMovingArrangements;
			wg.Entity.TumbleDryer_Present = to.TumbleDryerPresent ?? false;
			wg.Entity.TumbleDryer_PurchaseDate = to.TumbleDryerPurchaseDate ?? DateTime.MinValue;
			wg.Entity.TumbleDryer_RepairsDuringLastYear = to.TumbleDryerRepairsDuringLastYear;
			wg.Entity.TumbleDryer_WarrantyPeriod = to.TumbleDryerWarrantyPeriod;
			wg.Entity.WashingMachine_DentsAndScratches = to.WashingMachineDentsAndScratches;
			wg.Entity.WashingMachine_ExtendedWarrantyPeriod = to.WashingMachineExtendedWarrantyPeriod;
			wg.Entity.WashingMachine_Manufacturer = to.WashingMachineManufacturer;
			wg.Entity.WashingMachine_Model = to.WashingMachineModel;
			wg.Entity.WashingMachine_MovingArrangements = to.WashingMachineMovingArrangements;
			wg.Entity.WashingMachine_Present = to.WashingMachinePresent ?? false;
			wg.Entity.WashingMachine_PurchaseDate = to.WashingMachinePurchaseDate ?? DateTime.MinValue;
			wg.Entity.WashingMachine_RepairsDuringLastYear = to.WashingMachineRepairsDuringLastYear;
			wg.Entity.WashingMachine_WarrantyPeriod = to.WashingMachineWarrantyPeriod;



			// convert signature files:

			if (to.TenantSignature != null)
			{
				// A signature is written back only when both its name and contents are non-blank.
				// TenantSignatureFilename is set only when FileFromBase64 returns a non-blank
				// path; otherwise it keeps whatever value the new entity starts with.
				if (!String.IsNullOrWhiteSpace(to.TenantSignature.Filename) && !String.IsNullOrWhiteSpace(to.TenantSignature.Contents))
				{
					Utility u = new Utility();
					string lcFile = await u.FileFromBase64(to.TenantSignature.Filename, to.TenantSignature.Contents);
					if (!String.IsNullOrWhiteSpace(lcFile)) wg.Entity.TenantSignatureFilename = lcFile;
				}
			}


			return wg;

		}


		/// <summary>
		/// Step positions for the assessment pages, from -1 for none through 0 for start and 7 for
		/// end. The appliance names alias Part1 to Part6 in that order, and OverallComment aliases
		/// End. Because these aliases share values with the numbered parts, a switch on this type
		/// cannot list both an alias and its numbered name as separate cases.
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
			End = 7,
			Cooker = Part1,
			DishWasher = Part2,
			FridgeFreezer = Part3,
			SeparateFreezer = Part4,
			WashingMachine = Part5,
			TumbleDryer = Part6,
			OverallComment = End
		}
	}
}
