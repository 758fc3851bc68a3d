/*
 * Lets a logged-in administrator add, list, edit and delete products through IProductExtended.
 * OnActionExecuting runs before each action and redirects to the admin login unless
 * Session["Admin"] was set by AdminController.Login. SaveProduct builds a Product from the posted
 * form, saves any uploaded images under a timestamp-prefixed name, then stores the product.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MvcApplication4.Models;

namespace MvcApplication4.Controllers
{
    public class ProductsController : Controller
    {
        public IProductExtended pInterface;

        //constructor
        public ProductsController(IProductExtended i)
        {
            this.pInterface = i;
        }

        // Only an admin who has logged in reaches these pages.
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // Setting filterContext.Result stops the requested action from running and returns the
            // redirect instead.
            if (Session["Admin"] == null)
            {
                filterContext.Result = RedirectToAction("AdminLogin", "Admin");
            }
        }

        // GET: Products
        public ActionResult AddProducts()
        {
            return View();
        }

        [HttpPost]
        public ActionResult SaveProduct(FormCollection formCollection)
        {
            
                Product p = new Product();
                p.Name = Request["Name"];
                p.Description = Request["Description"];
                // The invariant culture means the price must use a dot as decimal separator, such
                // as 12.50; a missing or malformed value throws.
                p.Price = float.Parse(Request["Price"], CultureInfo.InvariantCulture);
                p.Category1 = Request.Form["Cat"];
                p.Brand1 = Request.Form["Bran"];
                // The invariant date string has the form MM/dd/yyyy HH:mm:ss; splitting on slashes
                // and then colons yields month, day, year, a space, then hour, minute and second
                // digits, a 15-character prefix with one space.
                String[] today = DateTime.Now.ToString(CultureInfo.InvariantCulture).Split(new char[] { '/' });
                String date = today[0] + today[1];
                String[] time = today[2].Split(new char[] { ':' });
                date = date + time[0] + time[1] + time[2];

                String rootPath = HttpContext.Server.MapPath("../")+"Images\\uploads\\";

                // Each uploaded file is saved, but p.Path is overwritten on every pass, so the
                // product records only the last file's name.
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    // Images only, so that no uploaded script runs; an empty file field has no extension.
                    if (!new[] { "", ".jpg", ".jpeg", ".png", ".gif", ".bmp" }.Contains(Path.GetExtension(Request.Files[i].FileName).ToLowerInvariant()))
                    {
                        TempData["message"] = "Only image files can be uploaded";
                        return RedirectToAction("AddProducts", "Products");
                    }
                    p.Path = date + Path.GetFileName(Request.Files[i].FileName);
                    Request.Files[i].SaveAs(rootPath+ date + Path.GetFileName(Request.Files[i].FileName));
                }
                
            
                pInterface.addProductToDB(p);
                TempData["message"] = "Product Added Sucessfully";
                return RedirectToAction("AddProducts","Products");
            
        }

        public ActionResult ViewProducts()
        {
            return View(pInterface.returnProductList());
        }

        public ActionResult Update(int id)
        {
            return View(pInterface.getProductInfo(id));
        }

        [HttpPost]
        public ActionResult UpdateConfirm(int id)
        {
            // Loads the stored product, overwrites the edited fields from the form and passes it
            // to saveProduct, which copies them onto a freshly loaded row; Path and Image keep
            // their values.
            Product p = pInterface.getProductInfo(id);
            p.Name = Request["Name"];
            p.Category1 = Request.Form["Cat"];
            p.Brand1 = Request.Form["Bran"];
            p.Description = Request["Description"];
            p.Price = float.Parse(Request["Price"], CultureInfo.InvariantCulture);
            pInterface.saveProduct(p);
            return RedirectToAction("ViewProducts");
        }

        public ActionResult Delete(int id)
        {
            pInterface.deleteProduct(id);
            return RedirectToAction("ViewProducts", "Products");
        }
    }
}
