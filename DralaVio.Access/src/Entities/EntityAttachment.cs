/*
 * Attachment row in the SQLite Attachment table, linked to a property by PropertyId; AttachmentId
 * is assigned by the database on insert.
 */
using System;
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("Attachment")]
    public class EntityAttachment : EntityModifiableBase
    {
        [PrimaryKey]
        [AutoIncrement]
        public int AttachmentId { get; set; }

        public int PropertyId { get; set; }
 		
		public string FileName { get; set; }
		public string Description { get; set; }
		public bool Show { get; set; }
        public string FileType { get; set; }
        public int ReferenceId { get; set; }
        /// <summary>
        /// Nullable, so an attachment can have no creation time recorded.
        /// </summary>
        public DateTime? CreatedOn { get; set; }
        public bool IsDeleted { get; set; }
        public string AttachmentType { get; set; }
        public bool DataChanged { get; set; }
    }
}
