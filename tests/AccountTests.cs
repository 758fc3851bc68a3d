using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web.Mvc;
using MvcApplication4.Controllers;
using MvcApplication4.Models;
using Xunit;

namespace Tests
{
    public class AccountTests : ShopTest
    {
        private readonly AccountController account;

        public AccountTests()
        {
            Sql(Products);
            account = Controller<AccountController>(new NameValueCollection { { "search", "Lap" } });
            account.RegisterCustomer(new Customer { Name = "ann", Password = "pw", Phone = "123", Email = "ann@shop", Adderss = "Street 1" });
            account.SignIn();
        }

        private static string Action(ActionResult result)
        {
            return (string)((RedirectToRouteResult)result).RouteValues["action"];
        }

        [Fact]
        public void CheckUserTellsWhetherTheNameIsTaken()
        {
            Assert.Equal("User alredy Exists", account.checkUser("ann").Data);
            Assert.Equal("User available", account.checkUser("bob").Data);
        }

        [Fact]
        public void SignUpStoresANewCustomerOnce()
        {
            var bob = new Customer { Name = "bob", Password = "x", Phone = "9", Email = "bob@shop", Adderss = "Road 2" };
            Assert.True(ViewExists("Account", Action(account.RegisterCustomer(bob))));
            Assert.Equal("User alredy Exists", account.checkUser("bob").Data);
            var again = new Customer { Name = "bob", Password = "y", Phone = "9", Email = "bob@shop", Adderss = "Road 2" };
            Assert.Equal("Signup", Action(account.RegisterCustomer(again)));
            Assert.Equal("User Already exists", account.TempData["message"]);
            using (var db = new Database1Entities())
            {
                Assert.NotEqual("x", db.Customers.Single(c => c.Name == "bob").Password);
            }
            account.RegisterCustomer(new Customer { Name = "cy" });
            Assert.Equal("Signup", Action(account.RegisterCustomer(new Customer { Name = "cy" })));
        }

        [Fact]
        public void SignInChecksThePassword()
        {
            Assert.Equal("IndexCustomer", Action(account.AuthenticateCustomer(new Customer { Name = "ann", Password = "pw" })));
            Assert.Equal("ann@shop", account.customer.Email);
            Assert.Equal("SignIn", Action(account.AuthenticateCustomer(new Customer { Name = "ann", Password = "no" })));
            Assert.Equal("Error ! Wrong Username OR Password", account.TempData["message"]);
        }

        [Fact]
        public void CustomerBrowsesFiltersAndViewsProducts()
        {
            Assert.Equal(3, Names(account.IndexCustomer()).Count);
            account.CategoryDetail("Phones");
            Assert.Equal(new[] { "Phone X", "Phone Z" }, Names(account.CDetailCategory()));
            account.BrandDetails("Zeta");
            Assert.Equal(new[] { "Phone Z" }, Names(account.CDetailBrand()));
            Assert.Equal("Laptop Y", ((Product)((ViewResult)account.DetailProduct(2)).Model).Name);
        }

        [Fact]
        public void CartSumsAndRemovesProducts()
        {
            account.AddToCart(1);
            account.AddToCart(2);
            Assert.Equal(new[] { "Phone X", "Laptop Y" }, Names(account.MyAccount()));
            Assert.Equal(1000.0, account.TempData["Total"]);
            account.delete(1);
            Assert.Equal(new[] { "Laptop Y" }, Names(account.MyAccount()));
        }

        [Fact]
        public void EachVisitorHasItsOwnCart()
        {
            account.AddToCart(1);
            session = new Dictionary<string, object>();
            Assert.Empty(Names(Controller<AccountController>().MyAccount()));
        }

        [Fact]
        public void CheckoutStoresTheHistoryAndEmptiesTheCart()
        {
            account.AuthenticateCustomer(new Customer { Name = "ann", Password = "pw" });
            account.AddToCart(1);
            account.AddToCart(3);
            account.Checkout();
            using (var db = new Database1Entities())
            {
                Assert.Equal(new[] { "1 1", "1 3" }, db.Histories.ToList().Select(h => h.Cid + " " + h.Pid));
            }
            Assert.Empty(account.cart);
            Assert.Contains("ann", (string)account.TempData["ThankqShopping"]);
        }

        [Fact]
        public void SearchFindsTheNamesHoldingTheText()
        {
            account.SearchProduct();
            Assert.Equal(new[] { "Laptop Y" }, Names(account.Search()));
            Assert.Equal(3, Names(Controller<AccountController>().Search()).Count);
        }

        [Fact]
        public void SignOutEmptiesTheCart()
        {
            account.AddToCart(1);
            var home = (RedirectToRouteResult)account.Signout();
            Assert.Empty(account.cart);
            Assert.Equal("Home", home.RouteValues["controller"]);
            Assert.Equal("Index", home.RouteValues["action"]);
        }
    }
}
