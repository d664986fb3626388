/*
 * Exercises the Northwind repositories against a live database. The constructor points
 * SculptureRepository's static Database and Connection at the fixture, opens that connection and
 * creates the repositories, and Dispose closes it. Each test saves rows whose names carry a
 * per-instance tag, then reads them back through the repositories. Northwind.Execute changes rows
 * on a separate connection, like a second user. Tests in the same xUnit collection never run in
 * parallel, so the shared static state is not overwritten mid-test.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using Debugging.DataAccess;
using Debugging.Entities;
using Sculpture.Tests.SqlServer;
using Xunit;

namespace Sculpture.Tests.Daab
{
    /// <summary>
    /// Debugging's Northwind repositories on the SQL Server stand-in, created as the sample does through
    /// SculptureRepository, with their names mapped by ORMMapper.xml.
    /// </summary>
    [Collection("SqlServer")]
    public class DebuggingRepositoryTests : IDisposable
    {
        private readonly SqlServerFixture _fixture;
        /// <summary>
        /// Six hex characters of a new GUID, appended to names so that conditions on ProductName or
        /// CategoryName match only this instance's rows in the shared database.
        /// </summary>
        private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        private readonly ICategoriesReprository _categories;
        private readonly IProductsReprository _products;

        public DebuggingRepositoryTests(SqlServerFixture fixture)
        {
            _fixture = fixture;
            // Set before the Create calls below. Database and Connection are static on
            // SculptureRepository, so each test instance replaces the previous instance's values.
            SculptureRepository.Database = Northwind.Open(fixture);
            SculptureRepository.Connection = SculptureRepository.Database.CreateConnection();
            // Stays open for the whole test; the transaction test begins its transaction on this
            // same connection.
            SculptureRepository.Connection.Open();
            _categories = SculptureRepository.Create<ICategoriesReprository, CategoriesReprository>();
            _products = SculptureRepository.Create<IProductsReprository, ProductsReprository>();
        }

        public void Dispose()
        {
            SculptureRepository.Connection.Close();
        }

        private Categories NewCategory()
        {
            // Unlike RepositoryTests.NewCategory, this one saves at once, and the first test
            // checks that the returned object then carries a database-assigned CategoryID.
            Categories category = new Categories();
            category.CategoryName = "Produce " + _tag;
            category.Description = "Dried fruit";
            _categories.Save(category);
            return category;
        }

        private Products NewProduct(int categoryID, string name)
        {
            // The tagged name keeps Find conditions on ProductName to this test's rows; 18m is the
            // unit price the second test reads back.
            Products product = Products.CreateProducts(categoryID, false, 0, name + " " + _tag, "10 boxes", 10, null, 18m, 39, 0);
            _products.Save(product);
            return product;
        }

        [Fact]
        public void SaveInsertsWithTheIdentityAndUpdatesOnlyTheChangedColumns()
        {
            Categories category = NewCategory();
            Assert.True(category.CategoryID > 0);
            Assert.Equal(EntityState.Unchanged, category.EntityState);

            // The name is changed behind the entity's back. The later check that it is still
            // "Renamed" holds only if Save sends the changed Description and not the stale
            // CategoryName.
            Northwind.Execute(_fixture, "UPDATE Categories SET CategoryName = @p0 WHERE CategoryID = @p1", "Renamed " + _tag, category.CategoryID);
            category.Description = "Dried fruit and bean curd";
            _categories.Save(category);

            // GetById reads a fresh object, so both values come from the database, not from the
            // entity in memory.
            Categories read = _categories.GetById(category.CategoryID);
            Assert.Equal("Dried fruit and bean curd", read.Description);
            Assert.Equal("Renamed " + _tag, read.CategoryName);
        }

        [Fact]
        public void ProductsAreFoundByIdParentConditionAndCount()
        {
            Categories category = NewCategory();
            Products chai = NewProduct(category.CategoryID, "Chai");
            NewProduct(category.CategoryID, "Chang");

            Collection<Products> children = _products.GetByCategories(category.CategoryID);
            // Exactly the two products saved under this new category; rows read back are expected
            // to be Unchanged.
            Assert.Equal(2, children.Count);
            Assert.Equal(EntityState.Unchanged, children[0].EntityState);

            // The type argument makes GetById fill CategoriesSource with the parent category,
            // checked by its name three lines down.
            Products read = _products.GetById(chai.ProductID, typeof(Categories));
            Assert.Equal("Chai " + _tag, read.ProductName);
            Assert.Equal(18m, read.UnitPrice);
            Assert.Equal(category.CategoryName, read.CategoriesSource.CategoryName);
            // Id -1 matches no row, and GetById is expected to return null rather than throw.
            Assert.Null(_products.GetById(-1));

            // Find and FindCount take a raw SQL condition string; the tag keeps the match to this
            // test's rows.
            Assert.Single(_products.Find("ProductName = 'Chang " + _tag + "'"));
            Assert.Equal(2, _products.FindCount("CategoryID = " + category.CategoryID));
        }

        [Fact]
        public void DeleteCommitsByItselfOrFollowsTheCallersTransaction()
        {
            Categories category = NewCategory();
            Products chai = NewProduct(category.CategoryID, "Chai");
            NewProduct(category.CategoryID, "Chang");
            string byCategory = "CategoryID = " + category.CategoryID;

            DbTransaction transaction = SculptureRepository.Connection.BeginTransaction();
            // Given the caller's transaction, Delete does not commit on its own, so the rollback
            // leaves both products.
            _products.Delete(chai, transaction);
            transaction.Rollback();
            Assert.Equal(2, _products.FindCount(byCategory));

            // Without a transaction, Delete commits by itself, and the count drops from 2 to 1.
            _products.Delete(chai);
            Assert.Equal(1, _products.FindCount(byCategory));

            // The condition form removes every matching row, here the one remaining product.
            _products.Delete(byCategory);
            Assert.Equal(0, _products.FindCount(byCategory));
        }

        [Fact]
        public void AMissingParentOrADuplicateKeyGivesInvalidEntityException()
        {
            // CategoryID -1 has no parent row, so the insert breaks the foreign key; the exception
            // names the referenced table, and no row is left behind.
            Products orphan = Products.CreateProducts(-1, false, 0, "Orphan " + _tag, null, null, null, null, null, null);
            InvalidEntityException missing = Assert.Throws<InvalidEntityException>(() => _products.Save(orphan));
            Assert.Equal(ErrorType.WrongForienKey, missing.ErrorType);
            Assert.Equal("dbo.Categories", missing.RelatedEntity);
            Assert.Equal(0, _products.FindCount("ProductName = 'Orphan " + _tag + "'"));

            IRegionReprository regions = SculptureRepository.Create<IRegionReprository, RegionReprository>();
            // Next returns 1000 through int.MaxValue - 1, so a clash with sample ids is unlikely.
            // A second region with the same id must raise DuplicateKey and leave the first row's
            // description as it was.
            int regionID = new Random().Next(1000, int.MaxValue);
            regions.Save(Region.CreateRegion("Eastern", regionID));
            InvalidEntityException duplicate = Assert.Throws<InvalidEntityException>(() => regions.Save(Region.CreateRegion("Western", regionID)));
            Assert.Equal(ErrorType.DuplicateKey, duplicate.ErrorType);
            Assert.Equal("Eastern", regions.GetById(regionID).RegionDescription);

            // Any other error rolls the repository's own transaction back, so the next save runs.
            Assert.Throws<ArgumentException>(() => _categories.Save((Categories)null));
            Assert.True(NewCategory().CategoryID > 0);
        }

        [Fact]
        public void EmployeesAreSavedAndReadWithTheirManager()
        {
            IEmployeesReprository employees = SculptureRepository.Create<IEmployeesReprository, EmployeesReprository>();
            // The manager is saved first so that it has an EmployeeID for the employee's ReportsTo
            // to point at.
            Employees manager = new Employees();
            manager.LastName = "Fuller " + _tag;
            manager.FirstName = "Andrew";
            manager.HireDate = new DateTime(1992, 8, 14);
            employees.Save(manager);
            Employees employee = new Employees();
            employee.LastName = "Davolio " + _tag;
            employee.FirstName = "Nancy";
            employee.Photo = new byte[] { 1, 2, 3 };
            employee.ReportsTo = manager.EmployeeID;
            employees.Save(employee);

            // GetByEmployees returns the employees whose ReportsTo is the given id; the photo
            // bytes must round-trip unchanged.
            Employees report = Assert.Single(employees.GetByEmployees(manager.EmployeeID));
            Assert.Equal(employee.EmployeeID, report.EmployeeID);
            Assert.Equal(new byte[] { 1, 2, 3 }, report.Photo);
            Employees read = employees.GetById(employee.EmployeeID, typeof(Employees));
            Assert.Equal(new DateTime(1992, 8, 14), read.EmployeesSource.HireDate);
            // The manager has no ReportsTo, so loading its parent gives a null EmployeesSource
            // instead of an error.
            Assert.Null(employees.GetById(manager.EmployeeID, typeof(Employees)).EmployeesSource);
        }
    }
}
