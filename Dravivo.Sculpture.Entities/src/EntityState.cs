namespace Dravivo.Sculpture.Entities
{
	/// <summary>
	/// State of the data inside an Entity.
	/// </summary>
	public enum EntityState
	{
		/// <summary>
		/// Unchanged Entity
		/// </summary>
		Unchanged,
		/// <summary>
		/// Added Entity
		/// </summary>
		Added,
		/// <summary>
		/// Changed Entity
		/// </summary>
		Changed,
		/// <summary>
		/// Deleted Entity
		/// </summary>
		Deleted
	}
}
