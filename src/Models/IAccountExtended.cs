/*
 * Declares the customer operations AccountController depends on; RegisterServices binds it to
 * AccountExtended, so another implementation can be swapped in there.
 */
using System.Collections.Generic;

namespace MvcApplication4.Models
{
    public interface IAccountExtended
    {
        bool customerExists(Customer c);
        void saveCustomer(Customer c);
        Customer verifyCustomer(string n, string p);
        List<Product> getProductsList();
        List<Product> getProductListByCategory(string category);
        List<Product> getProductListByBrand(string brand);
        Product findProduct(int id);
        void saveHistory(History h);
    }
}
