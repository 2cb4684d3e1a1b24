/*
 * Serves the home page and sends song files from the ~/Songs folder as MP3 downloads.
 */
using MRDBmvc.Models;
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Data.SqlClient;
using System.IO;
using System.Net.Mail;

namespace MRDBmvc.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
           return View();
        }


        [HttpGet]
        public FileResult download(string file)
        {
            // Keeps only the last path segment, so "a/b/x.mp3" becomes "x.mp3" and the path
            // resolves inside ~/Songs.
            file = Path.GetFileName(file);
            string path = Server.MapPath("~/Songs/" + file);
            return File(path, "audio/mpeg",file);
        }

    }
}
