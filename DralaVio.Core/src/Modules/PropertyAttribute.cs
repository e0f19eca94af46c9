/*
 * Reads and writes the survey records of property attributes for one address: lookup attributes,
 * lookup values and rates, each property's attribute rows, and the work items and attachments
 * linked to them. The constructors create one table-access object per entity type, while Property,
 * Access and Entity come from the inherited module. The save and delete methods act on the ids
 * held in PropertyAttributeId, WorkId and AttachmentId, so a caller sets those ids first. A save
 * inserts when no stored row is found for the id and updates when one is. Static constants give
 * survey field names and condition and priority labels, and a static test says which field names
 * are mandatory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DralaVio.Access;
using DralaVio.Access.Entities;

namespace DralaVio.Core.Modules
{
	public class PropertyAttribute : ModuleBase<EntityPropertyAttribute>
	{
		#region Properties

		public const string strPageTitle = "Attribute Survey";
		public const string strPageTitleCopy = "Select Property Attributes";
		public const int intLifespan = 50;

		public const string strSurveyDate = "Survey Date";
		public const string strSurveyType = "Survey Type";
		public const string strConsultantName = "Consultant Name";
		public const string strSurveyorName = "Surveyor Name";
		public const string strSurveyorNotes = "Surveyor Notes";
		public const string strClonedFrom = "Cloned From";
        public const string strSurveyType_Cloned = "Cloned";

        /// <summary>
        /// None shares the value 0 with Unknown, so the two are one value and cannot be told apart
        /// at run time.
        /// </summary>
        public enum CalculatedField : short // values must be in ascending order
        {
            Unknown = 0,
            Quantity = 1,
            Cost = 2,
            Life = 3,
            None = Unknown
        }//CalculatedField

        /// <summary>
        /// Each alias takes the value of a primary member; for example, Picklist and PickList both
        /// equal Button (1). A switch over InputType can therefore have a case for only one name of
        /// each value, or it will not compile.
        /// </summary>
        public enum InputType : short // values must be in ascending order
        {
            Unknown = 0,
            Button = 1,
            Entry = 2,
            Editor = 3,
            DatePicker = 4,
            None = Unknown,
            Picklist = Button,
            PickList = Button,
            Text = Entry,
            MultilineText = Editor,
            Date = DatePicker
        }//InputType

		public const string strDataType_TextSingleLine = "FreeText";
		public const string strDataType_Date = "Date";
		public const string strDataType_TextMultiLine = "FreeTextMultiline";

		public const string strRateType_Installation = "Installation";
		public const string strRateType_Replace = "Replace";
		public const string strRateType_Repair = "Repair";

		public const string strConditionA = "A - Very Good";
		public const string strConditionB = "B - Good";
		public const string strConditionC = "C - Average";
		public const string strConditionD = "D - Poor";
		public const string strConditionE = "E - Very Poor";
		public const string strConditionCyclical = "";

        public const string strPriority0 = "0 - Not Prioritised";
        public const string strPriority1 = "1 - Loss of Amenity";
        public const string strPriority2 = "2 - High Cost";
        public const string strPriority3 = "3 - Serious Risk";
        public const string strPriority4 = "4 - Dangerous";
        public const string strPriorityCyclical = "";

		public const string strReplaceWithSame = "(SAME AS EXISTING BUILDING COMPONENT)";

		/// <summary>
		/// One table-access object per entity type is created in both constructors; attribute rows
		/// are also reached through the inherited Access.
		/// </summary>
		protected LifespanTableAccess<EntityLookupAttribute> objEntityLookupAttribute { get; set; }

		protected LifespanTableAccess<EntityLookupValue> objEntityLookupValue { get; set; }

		protected LifespanTableAccess<EntityLookupRate> objEntityLookupRate { get; set; }

		protected LifespanTableAccess<EntityPropertyAttribute> objEntityPA { get; set; }

		protected LifespanTableAccess<EntityWork> objEntityWork { get; set; }

        protected LifespanTableAccess<EntityAttachment> objEntityAttachment { get; set; }

		private int intPropertyAttributeId;
		
		/// <summary>
		/// Gets or sets the Id of the property attribute being edited
		/// </summary>
		public int PropertyAttributeId {
			get { return intPropertyAttributeId; }
			set { intPropertyAttributeId = value; }
		}//PropertyAttributeId
		
		private int intWorkId;
		
		/// <summary>
		/// Gets or sets the Id of the Work being edited
		/// </summary>
		public int WorkId {
			get { return intWorkId; }
			set { intWorkId = value; }
		}//WorkId
		
		private int intAttachmentId;
		
		/// <summary>
		/// Gets or sets the Id of the Attachment being edited
		/// </summary>
		public int AttachmentId {
			get { return intAttachmentId; }
			set { intAttachmentId = value; }
		}//AttachmentId

		#endregion

		#region Constructors

		/// <summary>
		/// PropertyAttributeId stays 0 until the caller sets it, so the save and delete methods use
		/// id 0 until then.
		/// </summary>
		public PropertyAttribute(Address address)
			: base(address, ModuleEnum.PropertyAttribute)
		{
			this.objEntityLookupAttribute = LifespanTableAccess<EntityLookupAttribute>.Create();
			this.objEntityLookupValue = LifespanTableAccess<EntityLookupValue>.Create();
			this.objEntityLookupRate = LifespanTableAccess<EntityLookupRate>.Create();
			this.objEntityPA = LifespanTableAccess<EntityPropertyAttribute>.Create();
			this.objEntityWork = LifespanTableAccess<EntityWork>.Create();
			this.objEntityAttachment = LifespanTableAccess<EntityAttachment>.Create();
		}//Constructor

        /// <summary>
        /// Creates the same access objects as the other constructor, then selects the attribute row
        /// to edit by its id.
        /// </summary>
        public PropertyAttribute(Address address, int propAttrId)
            : base(address, ModuleEnum.PropertyAttribute)
        {
            this.objEntityLookupAttribute = LifespanTableAccess<EntityLookupAttribute>.Create();
            this.objEntityLookupValue = LifespanTableAccess<EntityLookupValue>.Create();
            this.objEntityLookupRate = LifespanTableAccess<EntityLookupRate>.Create();
            this.objEntityPA = LifespanTableAccess<EntityPropertyAttribute>.Create();
            this.objEntityWork = LifespanTableAccess<EntityWork>.Create();
            this.objEntityAttachment = LifespanTableAccess<EntityAttachment>.Create();
            this.PropertyAttributeId = propAttrId;
        }//Constructor

		#endregion

		public override string Name
		{
			get { return "PropertyAttribute"; }
		}//name

		/// <summary>
		/// Makes a blank attribute for the current property with zero ids and empty strings. It
		/// stores that object as Entity and returns the same instance, so the caller's later
		/// changes are visible through Entity.
		/// </summary>
		public EntityPropertyAttribute InitData()
		{
			var objData = new EntityPropertyAttribute();
			
			objData.PropertyId = Property.Id;
			objData.Id = 0;
			objData.AttributeId = 0;
			objData.Location = "";
			objData.SubLocation = "";
			objData.Value = "";
			objData.ValueId = 0;
			objData.Comments = "";
			objData.IsNotApplicable = false;			
			this.Entity = objData;
			
			return this.Entity;
		}
		
		public int GetPropertyId()
		{
			return this.Property.Id;
		}//GetPropertyId
		
		/// <summary>
		/// When bShowNonCore is true, every attribute with a positive Id is returned; when false,
		/// only those marked IsMobile are. Both lists are sorted by Name.
		/// </summary>
		public IList<EntityLookupAttribute> FindLookupAttributes(bool bShowNonCore) {
		    IList<EntityLookupAttribute> list;
		    if (bShowNonCore) {
		        list = objEntityLookupAttribute.Find(f => f.Id > 0).OrderBy(o => o.Name).ToList();
		    } else {
		        list = objEntityLookupAttribute.Find(f => f.IsMobile == true).OrderBy(o => o.Name).ToList();
		    }
		    return list;
		}//FindLookupAttributes
		
		public IList<EntityLookupAttribute> FindLookupAttributesCommercial() {
		    IList<EntityLookupAttribute> list;
            // Takes the same positive-Id set as the non-core branch above, but sorts it by
            // MaintenanceGroup and not by Name.
            list = objEntityLookupAttribute.Find(f => f.Id > 0).OrderBy(o => o.MaintenanceGroup).ToList();
            return list;
		}//FindLookupAttributesCommercial
		
		public IList<EntityLookupValue> FindLookupValues(int intLookupAttributeId) {
		    return objEntityLookupValue.Find(f => f.AttributeId == intLookupAttributeId).OrderBy(o => o.Name).ToList();
		}//FindLookupValues
	
		public IList<EntityLookupRate> FindLookupRates(int intRateId) {
		    return objEntityLookupRate.Find(f => f.RateId == intRateId).OrderBy(o => o.Description).ToList();
		}//FindLookupRates
		
		/// <summary>
		/// Rates are matched by comparing their Collection with the attribute text.
		/// </summary>
		public IList<EntityLookupRate> FindLookupRates(string strAttribute) {
		    return objEntityLookupRate.Find(f => f.Collection == strAttribute).OrderBy(o => o.Description).ToList();
		}//FindLookupRates

		/// <summary>
		/// Every returned row has the same Description, so the OrderBy keeps the order in which
		/// Find returns the rows.
		/// </summary>
		public IList<EntityLookupRate> FindLookupRates(string strAttribute, string strValue) {
		    return objEntityLookupRate.Find(f => f.Collection == strAttribute && f.Description == strValue).OrderBy(o => o.Description).ToList();
		}//FindLookupRates
		
		/// <summary>
		/// The filter fixes AttributeId, and LINQ's OrderBy is stable, so sorting on it keeps the
		/// order that Find returned. The same holds for both overloads below.
		/// </summary>
		public IList<EntityPropertyAttribute> FindPropertyAttributes(int intPropertyId, int intLookupAttributeId) {
		    return objEntityPA.Find(f => f.PropertyId == intPropertyId && f.AttributeId == intLookupAttributeId).OrderBy(o => o.AttributeId).ToList();
		}//FindPropertyAttributes
		
		public IList<EntityPropertyAttribute> FindPropertyAttributes(int intPropertyId, int intLookupAttributeId, string strLocation) {
		    return objEntityPA.Find(f => f.PropertyId == intPropertyId && f.AttributeId == intLookupAttributeId && f.Location == strLocation).OrderBy(o => o.AttributeId).ToList();
		}//FindPropertyAttributes
		
		public IList<EntityPropertyAttribute> FindPropertyAttributes(int intPropertyId, int intLookupAttributeId, string strLocation, string strSubLocation) {
		    return objEntityPA.Find(f => f.PropertyId == intPropertyId && f.AttributeId == intLookupAttributeId && f.Location == strLocation && f.SubLocation == strSubLocation).OrderBy(o => o.AttributeId).ToList();
		}//FindPropertyAttributes

		public IList<EntityWork> FindWorks(int intPropertyAttributeId) {
		    return objEntityWork.Find(f => f.PropertyAttributeId == intPropertyAttributeId).OrderBy(o => o.Id).ToList();
        }//FindWorks

        /// <summary>
        /// PropertyId and Id on the passed object are overwritten with the current property and
        /// PropertyAttributeId, so any ids the caller set are ignored.
        /// </summary>
        public void SaveDataPropertyAttribute(EntityPropertyAttribute objData)
		{
			objData.PropertyId = Property.Id;
            objData.Id = PropertyAttributeId;
            // Entity must be assigned before the branch, because Insert and Update are given
            // this.Entity and not objData.
            Entity = objData;
			if (this.Access.Get(intPropertyAttributeId) == null) {
				this.Access.Insert(this.Entity);
			} else {
				this.Access.Update(this.Entity);
			}
		}//SaveData
	
        /// <summary>
        /// Follows the same pattern keyed on WorkId: the object's Id is replaced, and Get on that
        /// id chooses insert or update.
        /// </summary>
        public void SaveDataWork(EntityWork objDataWork)
        {
            objDataWork.Id = WorkId;
            if (objEntityWork.Get(intWorkId) == null)
            {
                objEntityWork.Insert(objDataWork);
            }
            else
            {
                objEntityWork.Update(objDataWork);
            }
        }//SaveDataWork

        /// <summary>
        /// Returns true when an existing attachment was updated and false when a new one was
        /// inserted. When AttachmentId is 0 or less, the lookup is skipped. For example, with
        /// AttachmentId 0, b stays false, the object is inserted with AttachmentId 0, and false is
        /// returned.
        /// </summary>
        public bool SaveDataAttachment(ref EntityAttachment objDataAttachment)
        {
            string strTable = "Attachment";
            string whereClause = "AttachmentId = " + AttachmentId;

            bool b = false;
            if (AttachmentId > 0)
            {
                b = this.objEntityAttachment.HasRecords(strTable, whereClause);
            }

            // The current AttachmentId is written onto the object on both branches, including an
            // insert.
            objDataAttachment.AttachmentId = AttachmentId;
            if (b)
            {
                objEntityAttachment.Update(objDataAttachment);
            }
            else
            {
                objEntityAttachment.Insert(objDataAttachment);
            }
            return b;
        }//SaveDataAttachment

        /// <summary>
        /// Removes only the row whose Id equals PropertyAttributeId, and only when HasRecords finds
        /// it. Linked works and attachments are removed by their own delete methods.
        /// </summary>
        public void DeleteDataPropertyAttribute()
		{
			string strTable = "PropertyAttribute";
			string whereClause = "Id = " + PropertyAttributeId;
			if (this.Access.HasRecords(strTable, whereClause)) {
				this.Access.Delete(strTable, whereClause);					
			}				
		}//Delete

        /// <summary>
        /// Deletes every work row linked to the current PropertyAttributeId, not just the row
        /// matching WorkId.
        /// </summary>
        public void DeleteDataWork()
        {
            string strTable = "Work";
            string whereClause = "PropertyAttributeId = " + PropertyAttributeId;
            if (this.objEntityWork.HasRecords(strTable, whereClause))
            {
                this.objEntityWork.Delete(strTable, whereClause);
            }
        }//DeleteDataWork

        public void DeleteDataAttachment()
        {
            // An AttachmentId of 0 or less deletes nothing.
            if (AttachmentId > 0)
            {
                string strTable = "Attachment";
                string whereClause = "AttachmentId = " + AttachmentId;
                if (this.objEntityAttachment.HasRecords(strTable, whereClause))
                {
                    this.objEntityAttachment.Delete(strTable, whereClause);
                }
            }
        }//DeleteAttachment

        /// <summary>
        /// Attachments are tied to an attribute by the AttachmentType text "Property Attribute"
        /// plus ReferenceId. FindAttachment and CountAttachments repeat this filter, so a change to
        /// the text must be made in all three.
        /// </summary>
        public IList<EntityAttachment> FindAttachments(int intPropertyAttributeId) {
		    return objEntityAttachment.Find(f => f.AttachmentType == "Property Attribute" && f.ReferenceId == intPropertyAttributeId).OrderBy(o => o.AttachmentId).ToList();
        }//FindAttachments

        /// <summary>
        /// Returns the first row in the order Find gives, with no sort, so it may differ from the
        /// first row of FindAttachments. Returns null when the attribute has no attachments.
        /// </summary>
        public EntityAttachment FindAttachment(int intPropertyAttributeId)
        {
            EntityAttachment atta;
            IList<EntityAttachment> list = objEntityAttachment.Find(f => f.AttachmentType == "Property Attribute" && f.ReferenceId == intPropertyAttributeId);
            if (list.Count > 0) {
                atta = list.First();
            }else {
                atta = null;
            }
            return atta;
        }//FindAttachment

        public int CountAttachments(int intPropertyAttributeId)
        {
            // Counts by loading the matching rows through Find and taking the list's Count.
            return objEntityAttachment.Find(f => f.AttachmentType == "Property Attribute" && f.ReferenceId == intPropertyAttributeId).Count;
        }//CountAttachments

		/// <summary>
		/// Returns true for five field names: survey date, consultant name, surveyor name, surveyor
		/// notes and cloned from; survey type is not among them. The test uses == on strings, which
		/// is ordinal and case-sensitive, so "survey date" returns false.
		/// </summary>
		public static bool IsAttributeMandatory(string strAttributeName)
		{
			bool bRet = false;
			if (strAttributeName == strSurveyDate ||
				strAttributeName == strConsultantName ||
				strAttributeName == strSurveyorName ||
				strAttributeName == strSurveyorNotes ||
				strAttributeName == strClonedFrom
				) {
				bRet = true;
			}			
			return bRet;
		}//IsAttributeMandatory

	}//PropertyAttribute
}//namespace
