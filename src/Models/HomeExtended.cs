/*
 * Supplies the storefront's product queries, each in its own short-lived Database1Entities context
 * that is disposed before the result is returned. Category and brand filters compare the Category1
 * and Brand1 text columns inside the query, so the database does the filtering.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace MvcApplication4.Models
{
    public class HomeExtended : IHomeExtended
    {
        public List<Product> getProductList()
        {
            using (Database1Entities db = new Database1Entities())
            {
                return db.Products.ToList();
            }
        }

        public List<Product> getProductWithCategory(string category)
        {
            using (Database1Entities db = new Database1Entities())
            {
                var prod = from x in db.Products
                           where x.Category1.Equals(category)
                           select x;
                return prod.ToList();
            }
        }

        public List<Product> getProductWithBrand(string brand)
        {
            using (Database1Entities db = new Database1Entities())
            {
                var prod = from x in db.Products
                           where x.Brand1.Equals(brand)
                           select x;
                return prod.ToList();
            }
        }

        public Product findProduct(int id)
        {
            using (Database1Entities db = new Database1Entities())
            {
                // Find looks up by primary key and gives null when no row has that id.
                return db.Products.Find(id);
            }
        }

    }
}
