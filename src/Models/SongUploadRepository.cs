/*
 * Inserts an uploaded song's row into the songs set and commits it at once, disposing the context
 * afterwards.
 */
using MRDBmvc.Models;
using System.Web;

namespace MRDBmvc.Models
{
    public class SongUploadRepository : ISongUploadRepository
    {
        public void saveSong(song std)
        {
            using (Database1Entities17 context = new Database1Entities17())
            {
                context.songs.Add(std);
                context.SaveChanges();
                return;
            }

        }
    }
}
