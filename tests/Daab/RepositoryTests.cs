/*
 * Drives Repository<T> directly over a Database and an open DbConnection in two styles. The IQ
 * methods take SQL condition strings, and the SP methods also take stored procedure names. Each
 * test builds rows named with a per-instance tag, checks round trips and counts, and deletes what
 * it created. Related collections and parents are saved by naming the property. Key violations
 * raised by SQL Server are expected to surface as InvalidEntityException.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Data.SqlClient;
using DaabRepository;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Norderio.Sculpture.DAAB.Entities;
using Norderio.Sculpture.DAAB.Repository;
using Sculpture.Tests.SqlServer;
using Xunit;

namespace Sculpture.Tests.Daab
{
    /// <summary>
    /// Norderio.Sculpture.DAAB.Repository's generic Repository&lt;T&gt; on the SQL Server stand-in, with the DaabRepository example's Categories
    /// and the mapping it embeds, by inline queries and by stored procedures.
    /// </summary>
    [Collection("SqlServer")]
    public class RepositoryTests : IDisposable
    {
        /// <summary>
        /// Both procedure names go to SaveSP in one comma-separated string. The test passes the
        /// same value for a new category's first save and for the save after a change.
        /// </summary>
        private const string SaveProcedures = "CategoriesInsert,CategoriesUpdate";

        private readonly SqlServerFixture _fixture;
        /// <summary>
        /// Appended to every name so that LIKE and equality conditions touch only this instance's
        /// rows.
        /// </summary>
        private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        private readonly Database _database;
        private readonly DbConnection _connection;
        private readonly Repository<Categories> _repository;

        public RepositoryTests(SqlServerFixture fixture)
        {
            _fixture = fixture;
            _database = Northwind.Open(fixture);
            _connection = _database.CreateConnection();
            _connection.Open();
            // Each repository is given the assembly of its entity type: Categories here, Region
            // and Territories in the related-objects test.
            _repository = new Repository<Categories>(_database, _connection, typeof(Categories).Assembly);
        }

        public void Dispose()
        {
            _connection.Close();
        }

        /// <summary>
        /// Builds the entity without saving it, so each test chooses SaveIQ or SaveSP.
        /// </summary>
        private Categories NewCategory(string name)
        {
            Categories category = new Categories();
            category.CategoryName = name + " " + _tag;
            category.Description = "Sauces";
            return category;
        }

        [Fact]
        public void InlineQueriesInsertUpdateFindCountAndDelete()
        {
            Categories category = NewCategory("Sauces");
            _repository.SaveIQ(category);
            Assert.True(category.CategoryID > 0);
            Assert.Equal(EntityState.Unchanged, category.EntityState);

            // Changing the name on another connection means the later "Renamed" check fails if
            // SaveIQ writes the stale CategoryName with the new Description.
            Northwind.Execute(_fixture, "UPDATE Categories SET CategoryName = @p0 WHERE CategoryID = @p1", "Renamed " + _tag, category.CategoryID);
            category.Description = "Sweet and savory sauces";
            _repository.SaveIQ(category);

            // Assert.Single also checks that the condition matched exactly one row.
            Categories read = Assert.Single(_repository.FindIQ("CategoryID = " + category.CategoryID));
            Assert.Equal("Renamed " + _tag, read.CategoryName);
            Assert.Equal("Sweet and savory sauces", read.Description);
            Assert.Equal(1, _repository.FindCountIQ("CategoryName = 'Renamed " + _tag + "'"));

            // Deletes by entity; the condition form follows two lines down, and the LIKE search on
            // the tag shows nothing of this test remains.
            _repository.DeleteIQ(read);
            _repository.SaveIQ(NewCategory("Spreads"));
            _repository.DeleteIQ("CategoryName = 'Spreads " + _tag + "'");
            Assert.Empty(_repository.FindIQ("CategoryName LIKE '%" + _tag + "'"));
        }

        [Fact]
        public void StoredProceduresInsertUpdateFindCountAndDelete()
        {
            Categories category = NewCategory("Sauces");
            // A null Description must be stored through the procedures and read back as null.
            category.Description = null;
            _repository.SaveSP(category, SaveProcedures);
            Assert.Null(Assert.Single(_repository.FindSP("CategoryID = " + category.CategoryID)).Description);

            category.Description = "Sweet and savory sauces";
            _repository.SaveSP(category, SaveProcedures);

            // GetAllSP returns every category the procedure yields, so the check searches for this
            // row among the others.
            Collection<Categories> all = _repository.GetAllSP("CategoriesGetAll");
            Assert.Contains(all, c => c.CategoryID == category.CategoryID && c.Description == "Sweet and savory sauces");
            Assert.Equal(category.CategoryName, Assert.Single(_repository.FindSP("CategoryID = " + category.CategoryID)).CategoryName);
            Assert.Equal(1, _repository.FindCountSP("CategoryName = 'Sauces " + _tag + "'"));

            // The entity form takes a procedure name, while the condition form below takes only
            // the condition.
            _repository.DeleteSP(category, "CategoriesDelete");
            _repository.SaveSP(NewCategory("Spreads"), SaveProcedures);
            _repository.DeleteSP("CategoryName = 'Spreads " + _tag + "'");
            Assert.Equal(0, _repository.FindCountSP("CategoryName LIKE '%" + _tag + "'"));
        }

        [Fact]
        public void RelatedObjectsAttachedAreSavedWithTheEntity()
        {
            Repository<Region> regions = new Repository<Region>(_database, _connection, typeof(Region).Assembly);
            Repository<Territories> territories = new Repository<Territories>(_database, _connection, typeof(Territories).Assembly);
            // The upper bound is int.MaxValue - 2, so regionID is at most int.MaxValue - 3 and
            // regionID + 2 still fits in an int.
            int regionID = new Random().Next(1000, int.MaxValue - 2);

            Region region = new Region { RegionID = regionID, RegionDescription = "Eastern" };
            region.Territories.Add(NewTerritory("A", regionID));
            region.Territories.Add(NewTerritory("B", regionID));
            // Naming "Territories" saves the region with both attached territories; reading with
            // the same name loads them, and the count is 2.
            regions.SaveIQ(region, "Territories");
            Assert.Equal(2, Assert.Single(regions.FindIQ("RegionID = " + regionID, "Territories")).Territories.Count);
            region.Territories.RemoveAt(0);
            // After one territory is removed from the list, saving again leaves one Territories
            // row for the region.
            regions.SaveIQ(region, "Territories");
            Assert.Equal(1, territories.FindCountIQ("RegionID = " + regionID));

            Territories territory = NewTerritory("C", regionID + 1);
            territory.Region = new Region { RegionID = regionID + 1, RegionDescription = "Western" };
            // The new parent is attached to the child. Naming "Region" saves it too, so the
            // territory's foreign key to regionID + 1 holds.
            territories.SaveSP(territory, "TerritoriesInsert,TerritoriesUpdate", "Region");
            Assert.Equal(regionID + 1, Assert.Single(territories.FindIQ("TerritoryID = 'C" + _tag + "'", "Region")).Region.RegionID);

            // Region regionID + 2 was never saved, so the insert breaks the foreign key, and the
            // exception names dbo.Region.
            InvalidEntityException missing = Assert.Throws<InvalidEntityException>(() => territories.SaveIQ(NewTerritory("D", regionID + 2)));
            Assert.Equal("dbo.Region", missing.RelatedEntity);
        }

        private Territories NewTerritory(string name, int regionID)
        {
            Territories territory = new Territories();
            territory.TerritoryID = name + _tag;
            territory.TerritoryDescription = name;
            territory.RegionID = regionID;
            return territory;
        }

        [Fact]
        public void SqlServerKeyErrorsBecomeInvalidEntityExceptions()
        {
            Categories category = NewCategory("Grains");
            _repository.SaveIQ(category);
            // A product referencing the category is inserted on another connection, so deleting
            // the category violates the foreign key from Products.
            Northwind.Execute(_fixture, "INSERT INTO Products (ProductName, CategoryID) VALUES (@p0, @p1)", "Gnocchi " + _tag, category.CategoryID);

            InvalidEntityException referenced = Assert.Throws<InvalidEntityException>(() => _repository.DeleteIQ(category));
            Assert.Equal(ErrorType.WrongForienKey, referenced.ErrorType);
            Assert.Equal("dbo.Products", referenced.RelatedEntity);
            // The exception carries the very entity object that was passed to DeleteIQ.
            Assert.Same(category, referenced.Entity);

            // Run outside the repository so that the raw SqlException can be handed to
            // ExceptionHelper.FormatException, which is expected to classify it as DuplicateKey.
            SqlException duplicate = Assert.Throws<SqlException>(() => Northwind.Execute(_fixture, "INSERT INTO Categories (CategoryID, CategoryName) VALUES (@p0, @p1)", category.CategoryID, "Twice"));
            Assert.Equal(ErrorType.DuplicateKey, ExceptionHelper.FormatException(duplicate, category).ErrorType);
        }
    }
}
