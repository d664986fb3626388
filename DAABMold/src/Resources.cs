namespace DAABMold
{
    /// <summary>
    /// The configuration texts the post-generation step writes.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// The connectionStrings section; {0} is the model's connection string.
        /// </summary>
        internal const string ConnectionString = "<connectionStrings>\n    <add name=\"Sculpture\" connectionString=\"{0}\" providerName=\"System.Data.SqlClient\" />\n  </connectionStrings>";

        /// <summary>
        /// A configuration file with nothing in it yet.
        /// </summary>
        internal const string EmptyConfig = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n</configuration>\n";
    }
}
