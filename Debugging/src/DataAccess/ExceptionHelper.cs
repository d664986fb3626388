namespace Debugging.DataAccess {
	using System;
	using System.Data.Common;
	using Debugging.Entities;
	using System.Data.SqlClient;
	
public static class ExceptionHelper
{
	/// <summary>
	/// Maps a database error to an InvalidEntityException for the given entity. Errors that are not
	/// recognised keep ErrorType.UnKnown and an empty destination name.
	/// </summary>
	public static InvalidEntityException FormatException(DbException exception, Entity entity)
	{
		ErrorType errorType = ErrorType.UnKnown;
		string destEntityName = string.Empty;
		// The exception is cast to SqlException only when Source mentions Sql; any other provider
		// gets the generic result.
		if (exception.Source.Contains("Sql"))
		{
		    // Only the first error in the collection is inspected.
		    if(((SqlException)exception).Errors[0].Number==2627)
				errorType = ErrorType.DuplicateKey;
			// The referenced table name is read from the message text, which assumes the message
			// follows the format shown below.
			if(((SqlException)exception).Errors[0].Number==547)
			{
				errorType = ErrorType.WrongForienKey;
				//Example: "The INSERT statement conflicted with the FOREIGN KEY constraint "FK_Orders_Customers". The conflict occurred in database "NORTHWND", table "dbo.Customers", column 'CustomerID'."
				int index = exception.Message.IndexOf("table") + 7;
				// The search goes to the closing double quote, so a message without one makes IndexOf
				// return -1 and Substring throw.
				int endIndex = exception.Message.IndexOf("\"", index);
				destEntityName = exception.Message.Substring(index, endIndex - index);
			}
		}
		// The original message is always passed on, whatever the error was classified as.
		InvalidEntityException ex = new InvalidEntityException(entity, errorType, destEntityName, exception.Message);
		return ex;
	}
}
}
