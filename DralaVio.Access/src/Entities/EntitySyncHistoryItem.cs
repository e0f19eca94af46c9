/*
 * Logs one item of a sync run, identified by HistoryId, with an integer item type, a description
 * and a success flag.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("SyncHistoryItem")]
    public class EntitySyncHistoryItem : EntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int ItemId { get; set; }
        public int HistoryId { get; set; }
        public int ItemType { get; set; }
        public string Description { get; set; }
        public bool IsSuccess { get; set; }
    }
}
