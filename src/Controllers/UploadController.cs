/*
 * Lets a logged-in user upload an MP3 file into ~/Songs and records it as a song row through the
 * injected repository. The POST action first requires the session key set at login or
 * registration, then checks the extension and saves the file. It takes the song name from the file
 * name and the artist from the "ss" form field, and both counts start at zero. Every outcome,
 * including a caught exception, is reported through ViewBag.Message on the same view.
 */
using MRDBmvc.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;
using System.Data.SqlClient;
using System.IO;
using System.Net.Mail;

namespace MRDBmvc.Controllers
{
    public class UploadController : Controller
    {
        private ISongUploadRepository repo;
        public UploadController(ISongUploadRepository repository)
        {
            repo = repository;
        }


        public ActionResult Index()
        {
               return View();

        }

        [HttpPost]
        public ActionResult Index(HttpPostedFileBase file)
        {
            // Without the session key, the user is sent to the login section of the home page.
            if (Session["key"] == null)
                return Redirect("/Home/Index/#login");
            string s = Request["ss"];
           song s1=new song();
            if (file != null && file.ContentLength > 0)
            {
                try
                {

                    string fileName = System.IO.Path.GetFileName(file.FileName);
                    string path = "~/Songs/" + fileName;
                    // Only these two exact spellings pass, so ".Mp3" is rejected.
                    string[] checkFileExtensions = new string[] { ".mp3", ".MP3" };
                    string fileExt = System.IO.Path.GetExtension(file.FileName);
                    if (!checkFileExtensions.Contains(fileExt))
                    {
                        ViewBag.Message = "Only .mp3 extension files are allowed!!";
                        
                    }
                    else
                    {
                        file.SaveAs(Server.MapPath(path));
                        string[] arr = fileName.Split('.');
                        // Drops the last dot-separated part, so "my.song.mp3" gives the name
                        // "my.song".
                        s1.name = string.Join(".", arr, 0, arr.Length - 1);

                        if (s == null || s == "")
                            s1.artist = "Not Mentioned";
                        else
                            s1.artist = s;
                        // Counts are stored as strings, and SongRepository parses them as integers
                        // when it adds a vote.
                        s1.likes = "0";
                        s1.dislikes = "0";
                        repo.saveSong(s1);

                    ViewBag.Message = "Song uploaded successfully!! ";
                    }
                    }
                catch (Exception ex)
                {
                    ViewBag.Message = "ERROR:" + ex.Message;

                }
            }
            else
            {
                ViewBag.Message = "You have not specified a file.";
            }
            return View();
        }
       
    }

}
