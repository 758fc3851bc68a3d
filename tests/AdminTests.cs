using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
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

        // Runs the step where dates are written with dots and numbers read with a decimal comma.
        private static void German(Action step)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                step();
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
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
            admin = Controller<AdminController>(new NameValueCollection { { "UserName", "admin" } });
            Assert.Equal("AdminLogin", ((RedirectToRouteResult)admin.Login()).RouteValues["action"]);
            Sql("DELETE FROM Admins");
            Assert.Equal("AdminLogin", ((RedirectToRouteResult)admin.Login()).RouteValues["action"]);
        }

        [Fact]
        public void AdminPagesNeedTheLogin()
        {
            var admin = Controller<AdminController>(new NameValueCollection { { "UserName", "admin" }, { "Password", "admin123" } });
            var products = Controller<ProductsController>();
            var context = new ActionExecutingContext(products.ControllerContext, new Mock<ActionDescriptor>().Object, new Dictionary<string, object>());
            ((IActionFilter)products).OnActionExecuting(context);
            Assert.Equal("AdminLogin", ((RedirectToRouteResult)context.Result).RouteValues["action"]);
            Assert.Equal("AdminLogin", ((RedirectToRouteResult)admin.AdminHome()).RouteValues["action"]);
            admin.Login();
            Assert.IsType<ViewResult>(admin.AdminHome());
            context.Result = null;
            ((IActionFilter)products).OnActionExecuting(context);
            Assert.Null(context.Result);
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
            German(() => Controller<ProductsController>(Fields("Tablet T", "350.5"), files.Object).SaveProduct(null));
            Product p = Stored().Single();
            Assert.Equal(new object[] { "Tablet T", 350.5, "Tablets", "Zeta" }, new object[] { p.Name, p.Price, p.Category1, p.Brand1 });
            Assert.EndsWith("tablet.png", p.Path);
            Assert.True(File.Exists(Path.Combine(folder, "Images", "uploads", p.Path)));
            file.Setup(f => f.FileName).Returns("page.aspx");
            var products = Controller<ProductsController>(Fields("Page", "1"), files.Object);
            products.SaveProduct(null);
            Assert.Equal("Only image files can be uploaded", products.TempData["message"]);
            Assert.Single(Stored());
            Assert.Single(Directory.GetFiles(Path.Combine(folder, "Images", "uploads")));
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
            German(() => Controller<ProductsController>(Fields("Phone X2", "120.5")).UpdateConfirm(1));
            Product p = Stored().First();
            Assert.Equal(new object[] { "Phone X2", 120.5, "Tablets", "Zeta", "New" }, new object[] { p.Name, p.Price, p.Category1, p.Brand1, p.Description });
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
