/*
 * Declares the product create, read, update and delete operations ProductsController needs; it is
 * bound to ProductExtended.
 */
using System.Collections.Generic;

namespace MvcApplication4.Models
{
    public interface IProductExtended
    {
        //Contracts
        void addProductToDB(Product p);
        Product getProductInfo(int id);
        void saveProduct(Product p);
        void deleteProduct(int id);
        List<Product> returnProductList();
    }
}
