// Stand-in for Enterprise Library's Data Access Application Block: creates a Database from a named connection string.
namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    using System;
    using System.Configuration;
    using System.Data.Common;

    /// <summary>
    /// Creates databases from the connectionStrings section of the configuration file.
    /// </summary>
    public static class DatabaseFactory
    {
        /// <summary>
        /// Creates the database of the named connection string, over the provider its providerName gives.
        /// </summary>
        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
                throw new ConfigurationErrorsException(String.Format("The connection string '{0}' is not in the configuration file.", name));

            return new Database(settings.ConnectionString, DbProviderFactories.GetFactory(settings.ProviderName));
        }
    }
}
