/*
 * Keeps one shared database and an opened connection in static fields. Create builds a T through
 * its constructor that takes those two, casts it to TInterface, and passes nulls if Open has not
 * run.
 */
namespace Debugging.DataAccess {
	using System;
	using System.Data.Common;

	using Microsoft.Practices.EnterpriseLibrary.Data;

	using Debugging.Entities;

	public static class SculptureRepository {
		public static Database Database;
		public static DbConnection Connection;
		public static void Open(string databaseName) {
			Database = DatabaseFactory.CreateDatabase(databaseName);
			Connection = Database.CreateConnection();
			Connection.Open();
		}
		public static TInterface Create< TInterface, T >() {
		    return (TInterface)Activator.CreateInstance( typeof( T ), Database, Connection );
		}
	}
}
