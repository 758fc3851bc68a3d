/*
 * Logs an administrator in and guards the admin home page. Login checks the posted credentials
 * through IAdminExtended and, on success, stores the user name under Session["Admin"]; that key is
 * what AdminHome and ProductsController test before letting a request through.
 */
using System.Web;
using System.Web.Mvc;
using MvcApplication4.Models;

namespace MvcApplication4.Controllers
{
    public class AdminController : Controller
    {
        public IAdminExtended admin;

        public AdminController(IAdminExtended i)
        {
            this.admin = i;
        }
        // GET: Admin
        public ActionResult AdminLogin()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Login()
        {
            string Username = Request["UserName"];
            string Password = Request["Password"];
            
            if (admin.LoginChecker(Username, Password))
            {
                Session["Admin"] = Username;
                TempData["message"] = "Autheticated";
                return RedirectToAction("AdminHome");
            }
            else
            {
                TempData["message"] = "Wrong Username or Password";
                return RedirectToAction("AdminLogin");
            }
            
        }

        public ActionResult AdminHome()
        {
            // Without the session key set by Login, the visitor is sent back to the login page.
            if (Session["Admin"] == null)
            {
                return RedirectToAction("AdminLogin");
            }
            return View();
        }

    }
}
