/*
 * Handles the customer side of the shop: sign-up, sign-in, browsing, a session cart and checkout.
 * The signed-in customer and the cart live in the session, and the browsing actions put the cart's
 * item count and total into TempData for their views. Category, brand and search use a
 * post-redirect-get pair: the POST action stores the chosen value in TempData and redirects, and
 * the GET action reads it once and queries products through the injected IAccountExtended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MvcApplication4.Models;

namespace MvcApplication4.Controllers
{
    public class AccountController : Controller
    {
        // The signed-in customer and the cart belong to the visitor's session.
        public Customer customer { get { return (Customer)(Session["Customer"] ?? (Session["Customer"] = new Customer())); } }
        /// <summary>
        /// Like customer, the cart is created and stored in the session on first read, so callers
        /// never get null; it holds whole Product objects, one entry per click of AddToCart.
        /// </summary>
        public List<Product> cart { get { return (List<Product>)(Session["Cart"] ?? (Session["Cart"] = new List<Product>())); } }
        IAccountExtended acctExtended;

        public AccountController(IAccountExtended i)
        {
            this.acctExtended = i;
        }

        public ActionResult Signup()
        {
            return View();
        }

        [HttpPost]
        public ActionResult RegisterCustomer(Customer c)
        {
            // customerExists reports a match only when name, email, phone and address all equal
            // those of one stored customer.
            if(acctExtended.customerExists(c))
            {
                TempData["message"] = "User Already exists";
                return RedirectToAction("Signup");
            }
            else
            {
                acctExtended.saveCustomer(c);
                TempData["UserRegistered"] = "User registered sucessfully. Please Login";
                return RedirectToAction("SignIn","Account");
            }
            
        }

        public ActionResult SignIn()
        {
            // Showing the sign-in page empties the cart, so a sign-in never starts with items left
            // from an earlier visit in this session.
            cart.Clear();
            return View();
        }

        [HttpPost]
        public ActionResult AuthenticateCustomer(Customer c)
        {
            Customer cust = acctExtended.verifyCustomer(c.Name, c.Password);
            
            if(cust != null)
            {
                // Fields are copied one by one into the session customer rather than replacing the
                // object; the Password copied is the stored hash, not the typed text.
                customer.Id = cust.Id;
                customer.Name = cust.Name;
                customer.Password = cust.Password;
                customer.Phone = cust.Phone;
                customer.Email = cust.Email;
                customer.Adderss = cust.Adderss;
                return RedirectToAction("IndexCustomer", "Account");
            }
            else
            {
                TempData["message"] = "Error ! Wrong Username OR Password";
                return RedirectToAction("SignIn");
            }
        }

        public ActionResult Signout()
        {
            cart.Clear();
            Session.Remove("Customer");
            return RedirectToAction("Index", "Home");
        }

        public ActionResult IndexCustomer()
        {
            TempData["Items"] = cart.Count;
            TempData["Total"] = totalBill();
            return View(acctExtended.getProductsList());
        }

        public ActionResult ContactByCustomer()
        {
            TempData["Items"] = cart.Count;
            TempData["Total"] = totalBill();
            return View();
        }

        public ActionResult CDetailCategory()
        {
            // Reads the category that CategoryDetail stored; TempData keeps it only for this next
            // request, so a refresh finds it gone.
            string category = (string)TempData["Category"];
            TempData["Items"] = cart.Count;
            TempData["Total"] = totalBill();
            return View(acctExtended.getProductListByCategory(category));
        }

        [HttpPost]
        public ActionResult CategoryDetail(string submit)
        {
            TempData["Category"] = submit;
            return RedirectToAction("CDetailCategory", "Account");
        }

        public ActionResult CDetailBrand()
        {
            string brand = (string)TempData["Brand"];
            TempData["Items"] = cart.Count;
            TempData["Total"] = totalBill();
            return View(acctExtended.getProductListByBrand(brand));
        }

        [HttpPost]
        public ActionResult BrandDetails(string submit)
        {
            TempData["Brand"] = submit;
            return RedirectToAction("CDetailBrand", "Account");
        }

        public ActionResult DetailProduct(int id)
        {
            TempData["Items"] = cart.Count;
            TempData["Total"] = totalBill();
            return View(acctExtended.findProduct(id));
        }

        public ActionResult AddToCart(int id)
        {
            Product p = acctExtended.findProduct(id);
            cart.Add(p);
            TempData["ProductAdded"] = p.Name + " added to your Cart sucessfully";
            return RedirectToAction("IndexCustomer", "Account");
        }

        public ActionResult MyAccount()
        {
            TempData["Items"] = cart.Count;
            TempData["Total"] = totalBill();
            return View(cart);
        }

        /// <summary>
        /// Sums Price over the cart as a nullable double, starting at 0. Prices 10 and 5.5 give
        /// 15.5, but if any Price is null the lifted addition makes the whole total null.
        /// </summary>
        public double? totalBill()
        {
            double? total = 0;
            for(int i = 0; i < cart.Count; i++)
            {
                total = total + cart[i].Price;
            }
            return total;
        }

        [HttpPost]
        public ActionResult Checkout()
        {
            // Writes one History row per cart entry, each saved separately with the session
            // customer's Id, so a product added twice gives two rows.
            for (int i = 0; i < cart.Count; i++)
            {
                History h = new History();
                h.Cid = customer.Id;
                h.Pid = cart[i].Id;
                h.Date = DateTime.Now;
                acctExtended.saveHistory(h);
            }
            cart.Clear();
            TempData["ThankqShopping"] = "Thank you for shopping in Electronix Mr/Miss."+customer.Name+". Please visit again.";
            return RedirectToAction("SignIn", "Account");
        }

        public ActionResult delete(int id)
        {
            // Removes only the first entry with the id; the break is required because changing the
            // list while foreach is still enumerating would throw on the next step.
            foreach(Product pro in cart)
            {
                if(pro.Id == id)
                {
                    cart.Remove(pro);
                    break;
                }
            }
            return RedirectToAction("MyAccount", "Account");
        }

       
        /// <summary>
        /// Loads every customer and compares names ordinally and case-sensitively; AllowGet is
        /// needed because this answers GET requests with JSON.
        /// </summary>
        public JsonResult checkUser(string name)
        {
            Database1Entities db = new Database1Entities();
            List<Customer> cust = db.Customers.ToList();
            db.Dispose();
            foreach(Customer c in cust)
            {
                if(string.Equals(c.Name, name))
                {
                    return Json("User alredy Exists", JsonRequestBehavior.AllowGet);
                }
            }
            return Json("User available", JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult SearchProduct()
        {
            TempData["Search"] = Request["search"];
            return RedirectToAction("Search", "Account");
        }

        public ActionResult Search()
        {
            // A missing search term becomes the empty string, and Contains matches every product
            // against it, so the page then lists everything.
            string prodName = (string)TempData["Search"] ?? "";
            Database1Entities db = new Database1Entities();
            List<Product> prodAll = db.Products.ToList();
            db.Dispose();
            List<Product> prod = new List<Product>();
            foreach(Product p in prodAll)
            {
                if(p.Name.Contains(prodName))
                {
                    prod.Add(p);
                }
            }
            TempData["Items"] = cart.Count;
            TempData["Total"] = totalBill();
            return View(prod);
        }
    }



}
