/*
 * Exercises Repository<T> on one open connection. The IQ methods take a filter text, and the SP
 * methods take stored procedure names; a save names its two procedures in one comma-separated
 * string. Each category is saved once new and again after a change. The region part passes a
 * related property's name so related objects are saved or loaded with the entity, then removes
 * everything it added.
 */
namespace DaabRepository
{
    using System;
    using System.Collections.ObjectModel;
    using System.Data.Common;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using Norderio.Sculpture.DAAB.Repository;

    /// <summary>
    /// Saves, reads, counts and deletes Northwind categories through Repository&lt;T&gt;, once by inline queries
    /// and once by stored procedures; then saves regions with their related territories and deletes them again.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Database database = DatabaseFactory.CreateDatabase("Northwind");
            using (DbConnection connection = database.CreateConnection())
            {
                connection.Open();
                // Each repository gets the database, the connection that is already open, and the
                // assembly holding its entity type.
                Repository<Categories> repository = new Repository<Categories>(database, connection, typeof(Categories).Assembly);

                Categories beverages = new Categories();
                beverages.CategoryName = "Beverages";
                beverages.Description = "Soft drinks";
                // The first save is of a new category; the second follows a change to Description.
                repository.SaveIQ(beverages);
                beverages.Description = "Soft drinks, coffees, teas";
                repository.SaveIQ(beverages);
                Print("Inline query, found", repository.FindIQ("CategoryName = 'Beverages'"));
                Console.WriteLine("Inline query, count: {0}", repository.FindCountIQ(string.Empty));

                Categories condiments = new Categories();
                condiments.CategoryName = "Condiments";
                repository.SaveSP(condiments, "CategoriesInsert,CategoriesUpdate");
                condiments.Description = "Sweet and savory sauces";
                repository.SaveSP(condiments, "CategoriesInsert,CategoriesUpdate");
                Print("Stored procedure, all", repository.GetAllSP("CategoriesGetAll"));
                Print("Stored procedure, found", repository.FindSP("CategoryName = 'Condiments'"));

                // One category is deleted through an inline query and the other through a stored
                // procedure before counting again.
                repository.DeleteIQ(beverages);
                repository.DeleteSP(condiments, "CategoriesDelete");
                Console.WriteLine("Deleted both, count: {0}", repository.FindCountSP(string.Empty));

                // Regions and territories use separate repositories that share the same
                // connection.
                Repository<Region> regions = new Repository<Region>(database, connection, typeof(Region).Assembly);
                Repository<Territories> territories = new Repository<Territories>(database, connection, typeof(Territories).Assembly);
                Region eastern = new Region();
                eastern.RegionID = 91;
                eastern.RegionDescription = "Eastern";
                // Both territories carry region id 91, the id of the region they are added to.
                eastern.Territories.Add(NewTerritory("01581", "Westboro", 91));
                eastern.Territories.Add(NewTerritory("01730", "Bedford", 91));
                // The trailing "Territories" names the related property to save along with the
                // region.
                regions.SaveIQ(eastern, "Territories");
                Territories seattle = NewTerritory("98101", "Seattle", 92);
                seattle.Region = new Region();
                seattle.Region.RegionID = 92;
                seattle.Region.RegionDescription = "Western";
                // The direction is reversed here: the territory is saved with its related Region,
                // id 92, which is named by "Region".
                territories.SaveSP(seattle, "TerritoriesInsert,TerritoriesUpdate", "Region");
                // The filter matches both regions, and "Territories" asks for their territories to
                // be loaded too.
                Print("Saved with related objects", regions.FindIQ("RegionID IN (91, 92)", "Territories"));

                // Territories are taken off the first region and that region is saved, and the
                // second territory is deleted, before the regions themselves are deleted, so child
                // rows go before the rows they refer to.
                eastern.Territories.Clear();
                regions.SaveIQ(eastern, "Territories");
                territories.DeleteIQ(seattle);
                regions.DeleteIQ(eastern);
                regions.DeleteIQ(seattle.Region);
                // Counts the territories still left under the two regions after the cleanup.
                Console.WriteLine("Deleted them, territories: {0}", territories.FindCountIQ("RegionID IN (91, 92)"));
            }
        }

        private static void Print<T>(string title, Collection<T> entities)
        {
            foreach (T entity in entities)
                Console.WriteLine("{0}: {1}", title, entity);
        }

        /// <summary>
        /// Sets only the key, the description and the region id; the Region property is not set
        /// here.
        /// </summary>
        private static Territories NewTerritory(string id, string description, int regionID)
        {
            Territories territory = new Territories();
            territory.TerritoryID = id;
            territory.TerritoryDescription = description;
            territory.RegionID = regionID;
            return territory;
        }
    }
}
