using Xunit;

namespace Tests
{
    public class PagesTests
    {
        [Fact]
        public void EveryPageHasItsViewFile()
        {
            string[] pages =
            {
                "Home/Index", "Home/contact", "Home/Details", "Home/Details1", "Home/DetailProduct", "Home/Search",
                "Account/Signup", "Account/SignIn", "Account/IndexCustomer", "Account/ContactByCustomer", "Account/CDetailCategory",
                "Account/CDetailBrand", "Account/DetailProduct", "Account/MyAccount", "Account/Search",
                "Admin/AdminLogin", "Admin/AdminHome", "Products/AddProducts", "Products/ViewProducts", "Products/Update",
                "Info/ShippingInfo",
            };
            foreach (string page in pages)
            {
                string[] parts = page.Split('/');
                Assert.True(ShopTest.ViewExists(parts[0], parts[1]), page);
            }
        }
    }
}
