/*
 * Handles sign-up. The POST action registers a user through the injected repository and, on
 * success, logs them in by storing the username in session. The GET action shows the form, and
 * GetStudent answers username-availability checks as JSON.
 */
using MRDBmvc.Models;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Data.SqlClient;
using System.Net.Mail;

namespace MRDBmvc.Controllers
{
    public class RegController : Controller
    {
        private IUserRepository repo;
        public RegController(IUserRepository repository)
        {
            repo = repository;
        }
        [HttpPost]
        public ActionResult reg(registertable std)
        {
            // RegisterUser returns 0 when the username is already taken, which leads to the
            // registration error page.
            int a = repo.RegisterUser(std);
            if (a == 1)
            {
                Session["key"] = std.username;
                if (Session["key"] != null)
                {
                    return View();
                }
            }
            return RedirectToAction("regerror", "Regerror");
        }

        public ViewResult reg()
        {
            return View();
        }


        public JsonResult GetStudent(registertable std)
        {
           
                // checkUsername returns 0 when a stored user already has this name, so 0 maps to
                // "Not Available!".
                int x = repo.checkUsername(std);
                string y = "";
                if (x == 0)
                {
                    y = "Not Available!";
                }
                else
                {
                    y = "Available!";
                }
                return Json(y, JsonRequestBehavior.AllowGet);
            }
    }
}
