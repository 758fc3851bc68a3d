using System.Collections.Specialized;
using System.Linq;
using System.Web.Mvc;
using MvcApplication4.Controllers;
using MvcApplication4.Models;
using Xunit;

namespace Tests
{
    public class HomeTests : ShopTest
    {
        public HomeTests()
        {
            Sql(Products);
        }

        [Fact]
        public void IndexListsTheProducts()
        {
            Assert.Equal(new[] { "Phone X", "Laptop Y", "Phone Z" }, Names(Controller<HomeController>().Index()));
        }

        [Fact]
        public void CategoryFilterShowsOnlyThatCategory()
        {
            var home = Controller<HomeController>();
            var redirect = (RedirectToRouteResult)home.CategoryDetail("Phones");
            Assert.True(ViewExists("Home", (string)redirect.RouteValues["action"]));
            Assert.Equal(new[] { "Phone X", "Phone Z" }, Names(home.Details()));
        }

        [Fact]
        public void BrandFilterShowsOnlyThatBrand()
        {
            var home = Controller<HomeController>();
            var redirect = (RedirectToRouteResult)home.BrandDetails("Acme");
            Assert.True(ViewExists("Home", (string)redirect.RouteValues["action"]));
            Assert.Equal(new[] { "Phone X", "Laptop Y" }, Names(home.Details1()));
        }

        [Fact]
        public void DetailProductShowsThatProduct()
        {
            Assert.Equal("Laptop Y", ((Product)((ViewResult)Controller<HomeController>().DetailProduct(2)).Model).Name);
        }

        [Fact]
        public void SearchFindsTheNamesHoldingTheText()
        {
            var home = Controller<HomeController>(new NameValueCollection { { "search", "Phone" } });
            home.SearchProduct();
            Assert.Equal(new[] { "Phone X", "Phone Z" }, Names(home.Search()));
            home.TempData["Search"] = "Tablet";
            Assert.Empty(Names(home.Search()));
            Assert.Equal(3, Names(Controller<HomeController>().Search()).Count);
        }
    }
}
