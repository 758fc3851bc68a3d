/*
 * Declares the read-only product queries HomeController uses; it is bound to HomeExtended.
 */
using System.Collections.Generic;

namespace MvcApplication4.Models
{
    public interface IHomeExtended
    {
        List<Product> getProductList();
        List<Product> getProductWithCategory(string category);
        List<Product> getProductWithBrand(string brand);
        Product findProduct(int id);
    }
}
