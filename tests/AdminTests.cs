using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Moq;
using MvcApplication4.Controllers;
using MvcApplication4.Models;
using Xunit;

namespace Tests
{
    public class AdminTests : ShopTest
    {
        private static NameValueCollection Fields(string name, string price)
        {
            return new NameValueCollection { { "Name", name }, { "Description", "New" }, { "Price", price }, { "Cat", "Tablets" }, { "Bran", "Zeta" } };
        }

        private static List<Product> Stored()
        {
            using (var db = new Database1Entities())
            {
                return db.Products.ToList();
            }
        }

        [Fact]
        public void AdminLoginChecksTheSeededLogin()
        {
            var admin = Controller<AdminController>(new NameValueCollection { { "UserName", "admin" }, { "Password", "admin123" } });
            Assert.Equal("AdminHome", ((RedirectToRouteResult)admin.Login()).RouteValues["action"]);
            Assert.Equal("Autheticated", admin.TempData["message"]);
            admin = Controller<AdminController>(new NameValueCollection { { "UserName", "admin" }, { "Password", "admin" } });
            Assert.Equal("AdminLogin", ((RedirectToRouteResult)admin.Login()).RouteValues["action"]);
            Assert.Equal("Wrong Username or Password", admin.TempData["message"]);
        }

        [Fact]
        public void SaveProductStoresTheProductAndItsImage()
        {
            Directory.CreateDirectory(Path.Combine(folder, "Images", "uploads"));
            var file = new Mock<HttpPostedFileBase>();
            file.Setup(f => f.FileName).Returns("tablet.png");
            file.Setup(f => f.SaveAs(It.IsAny<string>())).Callback((string path) => File.WriteAllText(path, "image"));
            var files = new Mock<HttpFileCollectionBase>();
            files.Setup(f => f.Count).Returns(1);
            files.Setup(f => f[0]).Returns(file.Object);
            Controller<ProductsController>(Fields("Tablet T", "350.5"), files.Object).SaveProduct(null);
            Product p = Stored().Single();
            Assert.Equal(new object[] { "Tablet T", 350.5, "Tablets", "Zeta" }, new object[] { p.Name, p.Price, p.Category1, p.Brand1 });
            Assert.EndsWith("tablet.png", p.Path);
            Assert.True(File.Exists(Path.Combine(folder, "Images", "uploads", p.Path)));
        }

        [Fact]
        public void ViewProductsListsTheProducts()
        {
            Sql(Products);
            Assert.Equal(3, Names(Controller<ProductsController>().ViewProducts()).Count);
        }

        [Fact]
        public void UpdateConfirmChangesTheProduct()
        {
            Sql(Products);
            Controller<ProductsController>(Fields("Phone X2", "120")).UpdateConfirm(1);
            Product p = Stored().First();
            Assert.Equal(new object[] { "Phone X2", 120.0, "Tablets", "Zeta", "New" }, new object[] { p.Name, p.Price, p.Category1, p.Brand1, p.Description });
        }

        [Fact]
        public void DeleteRemovesTheProduct()
        {
            Sql(Products);
            Controller<ProductsController>().Delete(2);
            Assert.Equal(new[] { 1, 3 }, Stored().Select(p => p.Id));
        }
    }
}
