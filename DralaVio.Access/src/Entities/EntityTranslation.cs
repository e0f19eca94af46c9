/*
 * Maps a text key in Translation to English and Welsh strings tagged with a module; Name is the
 * primary key, so keys must be unique.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("Translation")]
    public class EntityTranslation : EntityBase
    {
        [PrimaryKey]
        public string Name { get; set; }
        public string Module { get; set; }
        public string EnglishText { get; set; }
        public string WelshText { get; set; }
    }
}
