/*
 * Logs one sync run in SyncHistory: an integer sync type, when it ran and whether it succeeded,
 * keyed by HistoryId.
 */
using SQLite;
using System;

namespace DralaVio.Access.Entities
{
    [Table("SyncHistory")]
    public class EntitySyncHistory : EntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int HistoryId { get; set; }
        public int SyncType { get; set; }
        public DateTime SyncOn { get; set; }
        public bool IsSuccess { get; set; }
    }
}
