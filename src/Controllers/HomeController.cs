/*
 * Serves the public storefront for visitors who are not signed in. Its actions mirror
 * AccountController's browsing ones but read products through IHomeExtended and put no cart data
 * in TempData. Category and brand filters use a POST that stores the choice in TempData and
 * redirects to a GET, which reads it back once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MvcApplication4.Models;

namespace MvcApplication4.Controllers

{
    public class HomeController : Controller
    {
        public IHomeExtended homeInterface;

        public HomeController(IHomeExtended i)
        {
            this.homeInterface = i;
        }

        public ActionResult Index()
        {
            return View(homeInterface.getProductList());
        }

        public ViewResult contact()
        {
            
            return View();
        }

        public ActionResult Details()
        {
            // Reads the value CategoryDetail placed in TempData; it survives only to this request,
            // so reloading the page loses the filter.
            string category = (string)TempData["Category"];
            return View(homeInterface.getProductWithCategory(category));
        }

        [HttpPost]
        public ActionResult CategoryDetail(string submit)
        {
            TempData["Category"] = submit;
            return RedirectToAction("Details", "Home");
        }

        public ActionResult Details1()
        {
            string brand = (string)TempData["Brand"];
            return View(homeInterface.getProductWithBrand(brand));
        }

        [HttpPost]
        public ActionResult BrandDetails(string submit)
        {
            TempData["Brand"] = submit;
            return RedirectToAction("Details1", "Home");
        }

        public ActionResult DetailProduct(int id)
        {
            return View(homeInterface.findProduct(id));
        }

        [HttpPost]
        public ActionResult SearchProduct()
        {
            TempData["Search"] = Request["search"];
            return RedirectToAction("Search", "Home");
        }

        public ActionResult Search()
        {
            // An absent term becomes empty, which Contains matches for every product; the match is
            // case-sensitive, so "tv" does not find "TV Stand".
            string prodName = (string)TempData["Search"] ?? "";
            Database1Entities db = new Database1Entities();
            List<Product> prodAll = db.Products.ToList();
            db.Dispose();
            List<Product> prod = new List<Product>();
            foreach (Product p in prodAll)
            {
                if (p.Name.Contains(prodName))
                {
                    prod.Add(p);
                }
            }
            return View(prod);
        }
    }
}
