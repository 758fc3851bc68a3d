using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Moq;
using MvcApplication4.App_Start;
using MvcApplication4.Models;
using Ninject;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Each test gets a fresh database made from the schema, and controllers built by the application's own kernel.
    public abstract class ShopTest
    {
        private static readonly IKernel kernel = (IKernel)typeof(NinjectWebCommon)
            .GetMethod("CreateKernel", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

        protected readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        // The session that the next controllers share: a new one stands for another visitor.
        protected Dictionary<string, object> session = new Dictionary<string, object>();

        protected ShopTest()
        {
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            Sql(File.ReadAllText("Database1.sql"));
        }

        protected const string Products = "INSERT INTO Products (Name, Price, Category1, Brand1) VALUES "
            + "('Phone X', 100, 'Phones', 'Acme'), ('Laptop Y', 900, 'Laptops', 'Acme'), ('Phone Z', 200, 'Phones', 'Zeta')";

        // The view that MVC finds for an action on Linux, where file names are case-sensitive.
        public static bool ViewExists(string controller, string action)
        {
            string views = "../../../../src/Views/";
            return File.Exists(views + controller + "/" + action + ".cshtml") || File.Exists(views + "Shared/" + action + ".cshtml");
        }

        // The names of the products that a list page shows.
        protected static List<string> Names(ActionResult result)
        {
            return ((List<Product>)((ViewResult)result).Model).Select(p => p.Name).ToList();
        }

        protected void Sql(string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "Database1.sqlite")))
            {
                connection.Open();
                new SQLiteCommand(sql, connection).ExecuteNonQuery();
            }
        }

        protected T Controller<T>(NameValueCollection form = null, HttpFileCollectionBase files = null) where T : Controller
        {
            T controller = kernel.Get<T>();
            var request = new Mock<HttpRequestBase>();
            form = form ?? new NameValueCollection();
            request.Setup(r => r[It.IsAny<string>()]).Returns((string key) => form[key]);
            request.Setup(r => r.Form).Returns(form);
            request.Setup(r => r.Files).Returns(files);
            var http = new Mock<HttpContextBase>();
            http.Setup(h => h.Request).Returns(request.Object);
            http.Setup(h => h.Server.MapPath("../")).Returns(folder + "/");
            var values = session;
            var state = new Mock<HttpSessionStateBase>();
            state.Setup(s => s[It.IsAny<string>()]).Returns((string key) => values.TryGetValue(key, out object value) ? value : null);
            state.SetupSet(s => s[It.IsAny<string>()] = It.IsAny<object>()).Callback((string key, object value) => values[key] = value);
            state.Setup(s => s.Remove(It.IsAny<string>())).Callback((string key) => values.Remove(key));
            http.Setup(h => h.Session).Returns(state.Object);
            controller.ControllerContext = new ControllerContext(http.Object, new RouteData(), controller);
            return controller;
        }
    }
}
