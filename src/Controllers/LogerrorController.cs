/*
 * Shows the page that a failed login redirects to.
 */
using MRDBmvc.Models;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Data.SqlClient;
using System.Net.Mail;

namespace MRDBmvc.Controllers
{
    public class LogerrorController : Controller
    {
        public ActionResult logerror()
        {
            return View();
        }
    }
}
