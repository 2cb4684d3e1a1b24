using MRDBmvc.Models;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Data.SqlClient;
using System.Net.Mail;

namespace MRDBmvc.Controllers
{
    public class ContactController : Controller
    {
        private IContactRepository repo2;
        public ContactController(IContactRepository o2)
        {
            repo2 = o2;
        }

        [HttpPost]
        public ActionResult SubmitContact(contacttable std)
        {
            repo2.saveContact(std);
            return RedirectToAction("contact", "Contact");
        }

        public ViewResult contact()
        {
            return View();
        }
    }
}
