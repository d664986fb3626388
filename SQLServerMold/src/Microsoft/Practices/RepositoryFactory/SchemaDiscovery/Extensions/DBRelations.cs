/*
 * Reads table relationships from a SQL Server database through two queries held in the project
 * resources: one lists association names, the other fills a table of parent and child entities and
 * members for each association. Both queries run once, in the constructor, each on its own
 * connection, and any failure is shown in a message box rather than thrown. GetRelations then
 * filters the cached detail rows by association name and turns each match into a Relation, with
 * spaces in entity names replaced by underscores.
 */
using Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SQLServerMold.Properties;
using Norderio.Sculpture.SerializableTypes;

namespace Microsoft.Practices.RepositoryFactory.SchemaDiscovery.Extensions
{
    public class DBRelations
    {
        private List<string> _associations;
        /// <summary>
        /// Holds the cached detail rows; it stays empty if the detail query fails, so GetRelations
        /// then returns an empty list.
        /// </summary>
        private DataTable _dataTable = new DataTable();

        public DBRelations(string connectionString)
        {
            FillRelations(connectionString);
            FillRelationsDetails(connectionString);
        }

        public List<string> Associations
        {
            // Null if FillRelations fails before creating the list, for example when the
            // connection cannot open.
            get { return _associations; }
        }

        private void FillRelationsDetails(string connectionString)
        {
            try
            {
                SqlConnection connection = new SqlConnection(connectionString);
                connection.Open();
                string commandText = Resources.DiscoverRelationDetails;
                SqlCommand command = new SqlCommand(commandText, connection);
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                adapter.Fill(_dataTable);
                connection.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(
                    string.Format(
                        "Unable to determine the relationships between tables.{0}Error Details: {1}.",
                        Environment.NewLine,
                        ex.Message));
            }
        }

        private void FillRelations(string connectionString)
        {
            try
            {
                SqlConnection connection = new SqlConnection(connectionString);
                connection.Open();
                string commandText = Resources.DiscoverRelations;
                SqlCommand command = new SqlCommand(commandText, connection);
                _associations = new List<string>();
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each result row must carry an Association column, and its value is
                        // stored as text.
                        _associations.Add(reader["Association"].ToString());
                    }
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(
                    string.Format(
                        "Unable to determine the relationships between tables.{0}Error Details: {1}.",
                        Environment.NewLine,
                        ex.Message));
            }
        }

        public List<Relation> GetRelations(string association)
        {
            List<Relation> relations = new List<Relation>();

            foreach (DataRow row in _dataTable.Rows)
            {
                // Uses an exact, case-sensitive string comparison, so the association must match a
                // value from Associations character for character.
                if (row["Association"].ToString() == association)
                {
                    relations.Add(
                        new Relation(
                        GetSuitableName(row["ParentEntity"].ToString()),
                        row["ParentMember"].ToString(),
                        GetSuitableName(row["ChildEntity"].ToString()),
                        row["ChildMember"].ToString()));
                }
            }
            return relations;
        }

        private string GetSuitableName(string name)
        {
            // Replaces only spaces, so 'Order Details' becomes 'Order_Details' and other
            // characters are kept.
            return name.Replace(' ', '_');
        }
    }
}
