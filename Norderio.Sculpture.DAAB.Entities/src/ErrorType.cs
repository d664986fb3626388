namespace Norderio.Sculpture.DAAB.Entities
{
	/// <summary>
	/// Summary description for ErrorType.
	/// </summary>
	public enum ErrorType
	{
        /// <summary>
        /// DuplicateKey
        /// </summary>
		DuplicateKey = 1,
        /// <summary>
        /// WrongForienKey
        /// </summary>
		WrongForienKey = 2,
        /// <summary>
        /// Uniqueness
        /// </summary>
		Uniqueness = 3,
        /// <summary>
        /// UnKnown
        /// </summary>
        UnKnown = 4
	}
}
