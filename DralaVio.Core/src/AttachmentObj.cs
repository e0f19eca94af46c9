using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core.Dependency;
using DralaVio.Core.Transfer;
using Xamarin.Forms;

namespace DralaVio.Core
{
    /// <summary>
    /// Wraps an EntityAttachment row and converts it to a transfer object for upload.
    /// </summary>
    public class AttachmentObj : ModifiableObjectBase
    {
        /// <summary>
        /// Marks a document for review.
        /// </summary>
        private const string SNAG_TAG = "[REVIEW]";

        private const string STAGE_VALIDATE = "Validation";

        private EntityAttachment mEntity;

        #region ModifiableObjectBase implementation members

        protected override EntityModifiableBase ModifiableEntity
        {
            get { return mEntity; }
        }

        #endregion

        /// <summary>
        /// Proxy to EntityAttachment
        /// </summary>
        public string FileName
        {
            get { return mEntity.FileName; }
            set { mEntity.FileName = value; }
        }

        /// <summary>
        /// Proxy to EntityAttachment
        /// </summary>
        public string Description
        {
            get { return mEntity.Description; }
            set { mEntity.Description = value; }
        }

        public string FileNameOnly
        {
            get { return Path.GetFileName(mEntity.FileName); }
        }

        /// <summary>
        /// Proxy to EntityAttachment
        /// </summary>
        public int PropertyId
        {
            get { return mEntity.PropertyId; }
            set { mEntity.PropertyId = value; }
        }

        /// <summary>
        /// Proxy for web interaction, never stored in database nor returned from database
        /// </summary>
        public string Uprn { get; set; }

        public int ReferenceId
        {
            get { return mEntity.ReferenceId; }
            set { mEntity.ReferenceId = value; }
        }

        public string ForStage { get; set; }

        public AttachmentObj()
        {
            mEntity = new EntityAttachment();
        }

        public Address GetAddress()
        {
            LifespanTableAccess<EntityAddress> objAccess = LifespanTableAccess<EntityAddress>.Create();
            var address = new Address(objAccess.Get(mEntity.PropertyId));
            return address;
        }

        internal AttachmentObj(EntityAttachment entity)
        {
            mEntity = entity;
        }

        /// <summary>
        /// Carries the UPRN of a joined row, which is kept only in memory and never stored.
        /// </summary>
        internal AttachmentObj(ExtendedEntityAttachment entity)
            : this((EntityAttachment)entity)
        {
            Uprn = entity.Uprn;
        }

        /// <summary>
        /// Copying the id makes a later Save update the existing row instead of inserting a new
        /// one.
        /// </summary>
        internal void CloneId(EntityAttachment ea)
        {
            mEntity.AttachmentId = ea.AttachmentId;
        }

        // ---------------------------------------------------------------------
        // Database Calls
        // ---------------------------------------------------------------------

        /// <summary>
        /// This method persists the current state to the database (can also be used for DB_UPDATE)
        /// </summary>
        public override void Save()
        {
            LifespanTableAccess<EntityAttachment> objAccess = LifespanTableAccess<EntityAttachment>.Create();
            // How do we determine if we are inserting or updating? ID will be 0 if the object wasn't constructed using the find method
            if (mEntity.AttachmentId > 0)
            {
                objAccess.Update(mEntity);

            }
            else
            {
                objAccess.Insert(mEntity);
            }
        }

        public override void Save(LifespanSharedConnection connection)
        {
            LifespanTableAccess<EntityAttachment> objAccess = LifespanTableAccess<EntityAttachment>.Create(connection);
            // How do we determine if we are inserting or updating? ID will be 0 if the object wasn't constructed using the find method
            if (mEntity.AttachmentId > 0)
            {
                objAccess.Update(mEntity);
            }
            else
            {
                objAccess.Insert(mEntity);
            }
        }

        /// <summary>
        /// Reads the whole file into base64 before upload. A missing creation date falls back to
        /// today's date.
        /// </summary>
        public async Task<TransferAttachment> ToTransferObject()
        {
            TransferAttachment transfer = new TransferAttachment()
            {
                Contents = await ToBase64String(),
                CreatedOn = mEntity.CreatedOn ?? DateTime.Today,
                Description = this.Description,
                Filename = this.FileNameOnly
            };

            if (!string.IsNullOrEmpty(ForStage))
            {
                if (ForStage == STAGE_VALIDATE)
                {
                    // The tag is added only when it is not already present, so repeated
                    // conversions do not stack it. A null Description is treated as empty.
                    if (!(transfer.Description ?? string.Empty).Contains(SNAG_TAG))
                    {
                        transfer.Description = transfer.Description + " " + SNAG_TAG;
                    }
                }
            }

            return transfer;
        }

        public async Task<string> ToBase64String()
        {
            Utility utility = new Utility();
            return await utility.FileToBase64(FileName);
        }



        // --------------------------
        // File Path Resolution Code
        // --------------------------


        public static string GetAttachmentPath()
        {
            IFileSystem fileSystem = DependencyService.Get<IFileSystem>();
            if (fileSystem != null)
            {

                string dir = fileSystem.FolderPathImages;

                return dir;
            }

            return string.Empty;
        }

        public class ExtendedEntityAttachment : EntityAttachment
        {
            public string Uprn { get; set; }
        }
    }
}
