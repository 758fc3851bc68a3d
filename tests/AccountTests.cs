using System.Web.Mvc;
using MvcApplication4.Controllers;
using Xunit;

namespace Tests
{
    public class AccountTests : ShopTest
    {
        [Fact]
        public void CheckUserTellsWhetherTheNameIsTaken()
        {
            Sql("INSERT INTO Customers (Name, Password) VALUES ('ann', 'pw')");
            var account = Controller<AccountController>();
            Assert.Equal("User alredy Exists", account.checkUser("ann").Data);
            Assert.Equal("User available", account.checkUser("bob").Data);
        }
    }
}
