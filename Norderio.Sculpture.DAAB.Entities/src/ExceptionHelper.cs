namespace Norderio.Sculpture.DAAB.Entities
{
	using System;
	using System.Data.Common;
	using System.Data.SqlClient;

	/// <summary>
	/// Data Exception Manager that determines what type of exception was generated
	/// and creates an InvalidEntityException describing it.  Primarily used
	/// by the data providers.
	/// </summary>
	public static class ExceptionHelper 
	{
		/// <summary>
		/// Public function that takes the original data exception and returns a
		/// specific exception that is mapped through this manager
		/// </summary>
		/// <param name="exception">System.Data.Common.DbException</param>
		/// <param name="entity">EntityBase</param>
		/// <returns>InvalidEntityException</returns>
		public static InvalidEntityException FormatException (DbException exception, EntityBase entity)
		{
			// Anything not recognised below comes back as UnKnown with an empty related-entity
			// text.
			ErrorType errorType = ErrorType.UnKnown;
			String newExceptionMessage = String.Empty;

			//Determine if it is a SQL Exception and parse accordingly
			if (exception.Source.Contains("Sql"))
			{
				//Unique Key Violation--Change Message
				if (((SqlException)exception).Errors[0].Number == 2627)
				{
					// Only the first error in the collection is inspected; number 2627 maps to
					// DuplicateKey.
					errorType = ErrorType.DuplicateKey;
				}

				//Wrong Foreign Key--Change Message
				if (((SqlException)exception).Errors[0].Number == 547)
				{
					errorType = ErrorType.WrongForienKey;
					// Start is seven characters past the start of "table", skipping the word and
					// two more characters; e.g. "table" at index 40 gives 47. The name runs to the
					// closing double quote.
					int tablePosition = exception.Message.IndexOf("table")+7;
					int tablePositionEnd = exception.Message.IndexOf("\"", tablePosition);
					newExceptionMessage = exception.Message.Substring(tablePosition, tablePositionEnd-tablePosition);
				}

			}

			InvalidEntityException newException = new InvalidEntityException(entity, errorType, newExceptionMessage, exception.Message);
			return newException;
		}
	}
}
