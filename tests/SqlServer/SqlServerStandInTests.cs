using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace Sculpture.Tests.SqlServer
{
    /// <summary>
    /// Mono's SqlClient against the SQL Server stand-in, the way the sample libraries talk to SQL Server.
    /// </summary>
    [Collection("SqlServer")]
    public class SqlServerStandInTests
    {
        private readonly SqlServerFixture _fixture;

        public SqlServerStandInTests(SqlServerFixture fixture)
        {
            _fixture = fixture;
            fixture.RunScript(
                "DROP TABLE IF EXISTS StandInChild; DROP TABLE IF EXISTS StandInParent;" +
                "CREATE TABLE StandInParent (Id INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(50) NOT NULL, Amount DECIMAL(19,4) NULL, " +
                "  Born DATETIME(3) NULL, Active TINYINT(1) NOT NULL DEFAULT 0, Code CHAR(36) NULL);" +
                "CREATE TABLE StandInChild (Id INT AUTO_INCREMENT PRIMARY KEY, ParentId INT NOT NULL, " +
                "  CONSTRAINT FK_StandInChild_StandInParent FOREIGN KEY (ParentId) REFERENCES StandInParent (Id));" +
                "INSERT INTO StandInParent (Name, Amount, Born, Active, Code) VALUES " +
                "  ('Ann', 12.5, '2024-03-05 14:07:09', 1, 'c0a80101-0000-0000-0000-000000000001'), ('Bob', NULL, NULL, 0, NULL);");
        }

        private SqlConnection Open()
        {
            SqlConnection connection = new SqlConnection(_fixture.ConnectionString);
            connection.Open();
            return connection;
        }

        [Fact]
        public void ParameterizedSelectReturnsTheRowWithSqlServerTypes()
        {
            using (SqlConnection connection = Open())
            {
                SqlCommand command = new SqlCommand("SELECT TOP (1) [t0].[Id], [t0].[Name], [t0].[Amount], [t0].[Born], [t0].[Active], [t0].[Code] FROM [dbo].[StandInParent] AS [t0] WHERE [t0].[Name] = @name", connection);
                command.Parameters.AddWithValue("@name", "Ann");
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal(1, reader.GetInt32(0));
                    Assert.Equal("Ann", reader.GetString(1));
                    Assert.Equal(12.5m, reader.GetDecimal(2));
                    Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 9), reader.GetDateTime(3));
                    Assert.True(reader.GetBoolean(4));
                    Assert.Equal(new Guid("c0a80101-0000-0000-0000-000000000001"), reader.GetGuid(5));
                    Assert.False(reader.Read());
                }
            }
        }

        [Fact]
        public void CountWithAMonthFirstDateLiteralIsAnInt()
        {
            using (SqlConnection connection = Open())
            {
                object count = new SqlCommand("SELECT Count(*) FROM StandInParent WHERE Born = '03/05/2024 14:07:09'", connection).ExecuteScalar();
                Assert.Equal(1, (int)count);
            }
        }

        [Fact]
        public void InsertReturnsItsIdentityThroughAnOutputParameter()
        {
            using (SqlConnection connection = Open())
            {
                SqlCommand command = new SqlCommand("INSERT INTO StandInParent (Name) VALUES(@Name)SET @Id = SCOPE_IDENTITY() ", connection);
                command.Parameters.AddWithValue("@Name", "Cid");
                command.Parameters.Add("@Id", SqlDbType.Int).Direction = ParameterDirection.Output;
                Assert.Equal(1, command.ExecuteNonQuery());
                Assert.Equal(3, command.Parameters["@Id"].Value);
            }
        }

        [Fact]
        public void RolledBackTransactionLeavesNoRow()
        {
            using (SqlConnection connection = Open())
            {
                SqlTransaction transaction = connection.BeginTransaction();
                SqlCommand insert = new SqlCommand("INSERT INTO StandInParent (Name) VALUES (@name)", connection, transaction);
                insert.Parameters.AddWithValue("@name", "Dan");
                insert.ExecuteNonQuery();
                transaction.Rollback();
                SqlCommand count = new SqlCommand("SELECT COUNT(*) FROM StandInParent WHERE Name = @name", connection);
                count.Parameters.AddWithValue("@name", "Dan");
                Assert.Equal(0, (int)count.ExecuteScalar());
            }
        }

        [Fact]
        public void DuplicateKeyIsError2627()
        {
            using (SqlConnection connection = Open())
            {
                SqlCommand insert = new SqlCommand("INSERT INTO [dbo].[StandInParent] ([Id], [Name]) VALUES (@id, @name)", connection);
                insert.Parameters.AddWithValue("@id", 1);
                insert.Parameters.AddWithValue("@name", "Eve");
                SqlException e = Assert.Throws<SqlException>(() => insert.ExecuteNonQuery());
                Assert.Equal(2627, e.Errors[0].Number);
                Assert.Contains("Cannot insert duplicate key in object 'dbo.StandInParent'", e.Message);
            }
        }

        [Fact]
        public void MissingParentIsError547NamingTheTable()
        {
            using (SqlConnection connection = Open())
            {
                SqlCommand command = new SqlCommand("INSERT INTO StandInChild (ParentId) VALUES (@ParentId)", connection);
                command.Parameters.AddWithValue("@ParentId", 99);
                SqlException e = Assert.Throws<SqlException>(() => command.ExecuteNonQuery());
                Assert.Equal(547, e.Errors[0].Number);
                Assert.Contains("FOREIGN KEY constraint \"FK_StandInChild_StandInParent\"", e.Message);
                Assert.Contains("table \"dbo.StandInParent\", column 'Id'", e.Message);
            }
        }
    }
}
