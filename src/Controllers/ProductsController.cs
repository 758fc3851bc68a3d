using System;
using System.IO;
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
                p.Price = float.Parse(Request["Price"]);
                p.Category1 = Request.Form["Cat"];
                p.Brand1 = Request.Form["Bran"];
                String[] today = DateTime.Now.ToString().Split(new char[] { '/' });
                String date = today[0] + today[1];
                String[] time = today[2].Split(new char[] { ':' });
                date = date + time[0] + time[1] + time[2];

                String rootPath = HttpContext.Server.MapPath("../")+"Images\\uploads\\";

                for (int i = 0; i < Request.Files.Count; i++)
                {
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
            Product p = pInterface.getProductInfo(id);
            p.Name = Request["Name"];
            p.Category1 = Request.Form["Cat"];
            p.Brand1 = Request.Form["Bran"];
            p.Description = Request["Description"];
            p.Price = float.Parse(Request["Price"]);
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
