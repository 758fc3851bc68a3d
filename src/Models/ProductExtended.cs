/*
 * Performs product create, read, update and delete, each call in its own Database1Entities
 * context. Because that context is disposed after every call, saveProduct does not attach the
 * object it receives; it loads the row again by Id and copies the editable fields onto it.
 */
using System.Collections.Generic;
using System.Linq;

namespace MvcApplication4.Models
{
    public class ProductExtended : IProductExtended
    {
        public void addProductToDB(Product p)
        {
            using (Database1Entities db = new Database1Entities())
            {
                db.Products.Add(p);
                db.SaveChanges();
            }
        }

        public Product getProductInfo(int id)
        {
            using (Database1Entities db = new Database1Entities())
            {
                return db.Products.Find(id);
            }
        }

        public void saveProduct(Product p)
        {
            using (Database1Entities db = new Database1Entities())
            {
                // Only name, price, description, category and brand are copied; Path, Image and
                // the key columns keep their stored values.
                Product prod = db.Products.Find(p.Id);
                prod.Name = p.Name;
                prod.Price = p.Price;
                prod.Description = p.Description;
                prod.Category1 = p.Category1;
                prod.Brand1 = p.Brand1;
                db.SaveChanges();
            }
        }

        public void deleteProduct(int id)
        {
            using (Database1Entities db = new Database1Entities())
            {
                // Remove needs an entity tracked by this context, so the row is found first in the
                // same context.
                Product p = db.Products.Find(id);
                db.Products.Remove(p);
                db.SaveChanges();
            }
        }

        public List<Product> returnProductList()
        {
            using (Database1Entities db = new Database1Entities())
            {
                return db.Products.ToList();
            }
        }
    }
}
