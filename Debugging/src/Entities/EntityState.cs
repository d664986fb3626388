/*
 * Defines entity change states, with Unchanged as the zero default, and numbered error kinds.
 */
namespace Debugging.Entities
{
	public enum EntityState
	{
		Unchanged,
		Added,
		Changed
	}

	public enum ErrorType
	{
		DuplicateKey = 1,
		WrongForienKey = 2,
		Uniqueness = 3,
		UnKnown = 4
	}
}
