using SQLite;

namespace DralaVio.Access.Entities
{
	/// <summary>
	/// Entity location group.
	/// </summary>
	[Table("LocationGroup")]
	public class EntityLocationGroup : EntityBase
	{
		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		[PrimaryKey]
		[AutoIncrement]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name { get; set; }

        /// <summary>
        /// Gets or sets if the group is an internal mobile group
        /// </summary>
        public bool IsMobile { get; set; }
	}
}
