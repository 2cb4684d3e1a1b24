/*
 * Contract for song search and like and dislike counters, used by the members controller.
 */
using System.Collections.Generic;
using System.Web;

namespace MRDBmvc.Models
{
    public interface ISongRepository
    {
        List<song> search(song obj);
        string saveLike(string song);
        string saveDislike(string song);


    }
}
