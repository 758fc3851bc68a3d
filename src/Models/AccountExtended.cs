/*
 * Implements the customer data operations with Entity Framework. Each method opens its own
 * Database1Entities in a using block and disposes it before returning, so returned entities are no
 * longer tracked by any context. Passwords are hashed with Crypto.HashPassword on save and checked
 * with Crypto.VerifyHashedPassword at sign-in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Helpers;

namespace MvcApplication4.Models
{
    public class AccountExtended : IAccountExtended
    {
        public bool customerExists(Customer c)
        {
            using (Database1Entities db = new Database1Entities())
            {
                // Loads every customer into memory and compares in C#, so the checks are ordinal
                // and case-sensitive and all four fields must match.
                foreach (var item in db.Customers.ToList())
                {
                    if (string.Equals(item.Name, c.Name) && string.Equals(item.Email, c.Email) && string.Equals(item.Phone, c.Phone) && string.Equals(item.Adderss, c.Adderss))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public void saveCustomer(Customer c)
        {
            using (Database1Entities db = new Database1Entities())
            {
                // A null password is hashed as the empty string, since HashPassword rejects null;
                // the caller's Customer object is changed too.
                c.Password = Crypto.HashPassword(c.Password ?? "");
                db.Customers.Add(c);
                db.SaveChanges();
            }
        }

        public Customer verifyCustomer(string n, string p)
        {
            using (Database1Entities db = new Database1Entities())
            {
                List<Customer> cust = db.Customers.ToList();
                foreach(Customer c in cust)
                {
                    // Returns the first customer whose name matches and whose stored hash
                    // verifies; a null password is tried as empty, and a wrong one makes
                    // VerifyHashedPassword return false.
                    if(string.Equals(c.Name, n) && Crypto.VerifyHashedPassword(c.Password, p ?? ""))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public List<Product> getProductsList()
        {
            using (Database1Entities db = new Database1Entities())
            {
                return db.Products.ToList();
            }
        }

        public List<Product> getProductListByCategory(String category)
        {
            using (Database1Entities db = new Database1Entities())
            {
                var prod = from x in db.Products
                           where x.Category1.Equals(category)
                           select x;
                return prod.ToList();
            }
        }

        public List<Product> getProductListByBrand(String brand)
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
                // Find looks up by primary key and returns null when no product has the id.
                return db.Products.Find(id);
            }
        }

        public void saveHistory(History h)
        {
            using (Database1Entities db = new Database1Entities())
            {
                db.Histories.Add(h);
                db.SaveChanges();
            }
        }

    }
}
