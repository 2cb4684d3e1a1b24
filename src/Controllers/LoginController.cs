/*
 * Checks posted credentials through the injected login repository. On a match it stores the
 * username in session under "key", which the upload action requires.
 */
using MRDBmvc.Models;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Web.Security;

namespace MRDBmvc.Controllers
{
    public class LoginController : Controller
    {
        private ILoginRepository repo;
        public LoginController(ILoginRepository repository)
        {
            repo = repository;
        }

        [HttpPost]
        public ActionResult login(registertable std)
        {
            // saveLogin returns 1 for a match. Any other value sends the user to the login error
            // page.
            int a = repo.saveLogin(std);
            if (a == 1)
            {
                Session["key"] = std.username;
                if (Session["key"] != null)
                {
                    return RedirectToAction("reg", "Reg");
                }
            }
            return RedirectToAction("logerror", "Logerror");
        }

    }
}
