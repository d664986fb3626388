namespace DaabRepository
{
    using System;
    using System.Collections.ObjectModel;
    using System.Data.Common;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using Norderio.Sculpture.DAAB.Repository;

    /// <summary>
    /// Saves, reads, counts and deletes Northwind categories through Repository&lt;T&gt;, once by inline queries
    /// and once by stored procedures.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Database database = DatabaseFactory.CreateDatabase("Northwind");
            using (DbConnection connection = database.CreateConnection())
            {
                connection.Open();
                Repository<Categories> repository = new Repository<Categories>(database, connection, typeof(Categories).Assembly);

                Categories beverages = new Categories();
                beverages.CategoryName = "Beverages";
                beverages.Description = "Soft drinks";
                repository.SaveIQ(beverages);
                beverages.Description = "Soft drinks, coffees, teas";
                repository.SaveIQ(beverages);
                Print("Inline query, found", repository.FindIQ("CategoryName = 'Beverages'"));
                Console.WriteLine("Inline query, count: {0}", repository.FindCountIQ(string.Empty));

                Categories condiments = new Categories();
                condiments.CategoryName = "Condiments";
                condiments.Description = "Sauces";
                repository.SaveSP(condiments, "CategoriesInsert,CategoriesUpdate");
                condiments.Description = "Sweet and savory sauces";
                repository.SaveSP(condiments, "CategoriesInsert,CategoriesUpdate");
                Print("Stored procedure, all", repository.GetAllSP("CategoriesGetAll"));
                Print("Stored procedure, found", repository.FindSP("CategoryName = 'Condiments'"));

                repository.DeleteIQ(beverages);
                repository.DeleteSP(condiments, "CategoriesDelete");
                Console.WriteLine("Deleted both, count: {0}", repository.FindCountSP(string.Empty));
            }
        }

        private static void Print(string title, Collection<Categories> categories)
        {
            foreach (Categories category in categories)
                Console.WriteLine("{0}: {1}", title, category);
        }
    }
}
