/*
 * Ends a login by clearing the session key, signing out of forms authentication and abandoning the
 * session, then returns to the login section of the home page.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Web.UI;

namespace MRDBmvc.Controllers
{
    public class LogoutController : Controller
    {
        public ActionResult logout()
        {
            Session["key"] = null;
           FormsAuthentication.SignOut();
           Session.Clear();
            Session.Abandon();
            return Redirect("/Home/Index/#login");
        }
    }
}
