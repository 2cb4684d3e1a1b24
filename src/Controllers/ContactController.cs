/*
 * Takes posted contact-form entries, stores them through the injected repository, and redirects
 * back to the contact page so that a browser refresh does not resend the form.
 */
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
        private IContactRepository repo;
        public ContactController(IContactRepository repository)
        {
            repo = repository;
        }

        [HttpPost]
        public ActionResult SubmitContact(contacttable std)
        {
            repo.saveContact(std);
            return RedirectToAction("contact", "Contact");
        }

        public ViewResult contact()
        {
            return View();
        }
    }
}
