using SQLite;

namespace DralaVio.Access.Entities
{
	/// <summary>
	/// Entity location.
	/// </summary>
	[Table("Location")]
	public class EntityLocation : EntityBase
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
		/// Gets or sets the group_ identifier.
		/// </summary>
		/// <value>The group_ identifier.</value>
		public int Group_Id { get; set; }
	}
}
