using SQLite;

namespace DralaVio.Access.Entities
{
	/// <summary>
	/// Entity base.
	/// </summary>
	public abstract class EntityBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LifespanMobile.Access.Entities.EntityBase"/> class.
		/// </summary>
		protected EntityBase ()
		{
		}
	}
}
