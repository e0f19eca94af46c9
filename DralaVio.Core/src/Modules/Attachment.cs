/*
 * Finds, creates or saves the one attachment row per property whose type is "None". LoadData puts
 * either the first matching row or a blank image record into Entity, SetData replaces it, and
 * SaveData writes Entity back, so Entity must be set before SaveData is called.
 */
using DralaVio.Access.Entities;
using System;
using System.Linq;

namespace DralaVio.Core.Modules
{
    /// <summary>
    /// One photographic record per property, of the type the attachment page stores ("None").
    /// </summary>
    public class Attachment : ModuleBase<EntityAttachment>
    {
        /// <summary>
        /// Every query here filters on this type, so attachments of other types on the same
        /// property are skipped.
        /// </summary>
        private const string strAttachmentType = "None";

        public Attachment(Address address) : base(address, ModuleEnum.Attachment) { }

        public override string Name
        {
            get
            {
                return "Attachment";
            }
        }

        /// <summary>
        /// Builds the blank record in memory only; nothing is written until SaveData runs.
        /// </summary>
        private EntityAttachment InitData()
        {
            EntityAttachment objData = new EntityAttachment();
            objData.PropertyId = this.Property.Id;
            objData.FileName = "";
            objData.Description = "";
            objData.FileType = "Image";
            objData.AttachmentType = strAttachmentType;

            this.Entity = objData;
            return this.Entity;
        }

        public int GetPropertyId()
        {
            return this.Property.Id;
        }

        public bool HasData()
        {
            return this.Access.Find(f => f.PropertyId == this.Property.Id && f.AttachmentType == strAttachmentType).Count > 0;
        }

        public bool LoadData(ref EntityAttachment objData)
        {
            var list = this.Access.Find(f => f.PropertyId == this.Property.Id && f.AttachmentType == strAttachmentType);
            var found = list.Count > 0;

            // When several rows match, the first one Find returns is used.
            objData = found ? list.First() : this.InitData();

            this.Entity = objData;
            return found;
        }

        public EntityAttachment GetData()
        {
            return this.Entity;
        }

        public void SetData(EntityAttachment objData)
        {
            this.Entity = objData;
        }

        public void SaveData()
        {
            this.Entity.ModifiedOn = DateTime.Now;

            // A fresh query, not the result of LoadData, decides between update and insert.
            if (this.HasData())
            {
                this.Access.Update(this.Entity);
            }
            else
            {
                this.Access.Insert(this.Entity);
            }
        }
    }
}
