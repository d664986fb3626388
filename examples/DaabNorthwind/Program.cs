/*
 * Runs a save, query, update and delete cycle against the Northwind database through repositories
 * created by SculptureRepository.Create. Open is called before the repositories are created, and
 * the shared connection is closed at the end.
 */
namespace DaabNorthwind
{
    using System;
    using System.Collections.ObjectModel;
    using Debugging.DataAccess;
    using Debugging.Entities;

    /// <summary>
    /// Opens Northwind through SculptureRepository, saves a category with two products, reads them back by
    /// their category, updates one and deletes the other. Run it where ORMMapper.xml is (its output folder).
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            SculptureRepository.Open("Northwind");
            ICategoriesReprository categories = SculptureRepository.Create<ICategoriesReprository, CategoriesReprository>();
            IProductsReprository products = SculptureRepository.Create<IProductsReprository, ProductsReprository>();

            Categories seafood = new Categories();
            seafood.CategoryName = "Seafood";
            seafood.Description = "Seaweed and fish";
            // CategoryID is printed after Save because the products below use that value as their
            // category key.
            categories.Save(seafood);
            Console.WriteLine("Saved category {0} {1}", seafood.CategoryID, seafood.CategoryName);

            // The category id is passed first; the remaining arguments are positional values of
            // CreateProducts.
            Products ikura = Products.CreateProducts(seafood.CategoryID, false, 0, "Ikura", "12 - 200 ml jars", 0, null, 31m, 31, 0);
            Products konbu = Products.CreateProducts(seafood.CategoryID, false, 0, "Konbu", "2 kg box", 5, null, 6m, 24, 0);
            products.Save(ikura);
            products.Save(konbu);
            Print("Saved", products.GetByCategories(seafood.CategoryID));

            // Save is called again on the same object after changing its price.
            ikura.UnitPrice = 29.5m;
            products.Save(ikura);
            // Both reads filter by the same category id, so the second list shows only the
            // remaining product with its new price.
            products.Delete(konbu);
            Print("Updated Ikura, deleted Konbu", products.GetByCategories(seafood.CategoryID));
            SculptureRepository.Connection.Close();
        }

        private static void Print(string title, Collection<Products> products)
        {
            Console.WriteLine(title + ":");
            foreach (Products product in products)
                Console.WriteLine("  {0} {1}, {2}, {3:0.00}", product.ProductID, product.ProductName, product.QuantityPerUnit, product.UnitPrice);
        }
    }
}
