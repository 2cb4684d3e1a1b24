/*
 * Searches songs by a prefix of the name or artist and shows matches three to a page, or redirects
 * to the no-results page when nothing matches. Two JSON actions raise a song's like or dislike
 * count and return the new total.
 */
using MRDBmvc.Models;
using PagedList;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;

namespace MRDBmvc.Controllers
{
    public class MembersController : Controller
    {
        private ISongRepository repo;
        public MembersController(ISongRepository repository)
        {
            repo = repository;
        }


        [HttpGet]
        public ActionResult members(song std, int? page)
        {
            List<MRDBmvc.Models.song> song = repo.search(std);
            if (song.Count() > 0)
            {

                // A missing page number means page 1. For example, 7 matches give pages of 3, 3
                // and 1.
                return View(song.ToPagedList(page ?? 1, 3));

            }
            return RedirectToAction("noresults", "Noresults");
        }

        public JsonResult GetLikes(string song)
        {
            // The result is the new count as text, or an empty string when no song has exactly
            // this name.
            string x = repo.saveLike(song);
            return Json(x, JsonRequestBehavior.AllowGet);
        }

        public JsonResult GetDislikes(string song)
        {
            string y = repo.saveDislike(song);
            return Json(y, JsonRequestBehavior.AllowGet);
        }
    }
}
