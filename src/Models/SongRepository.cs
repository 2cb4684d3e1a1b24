/*
 * Reads and updates song rows through the songs context. search matches songs whose name or artist
 * starts with the given text. saveLike and saveDislike load every song, take the first one whose
 * name is exactly equal, parse its string count, add one and save. They return the new count as
 * text, or an empty string when no name matches.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Web;

namespace MRDBmvc.Models
{
    public class SongRepository : ISongRepository
    {
        public List<song> search(song std)
        {

            using (Database1Entities17 context = new Database1Entities17())
            {
                // One search text is tested against both fields. For example, "Ro" matches a song
                // named "Rock Song" and also any song whose artist starts with "Ro".
                IQueryable<song> query = from x in context.songs where x.name.StartsWith(std.name) || x.artist.StartsWith(std.name) select x;
                return query.ToList();

            }
        }

        public string saveLike(string song)
        {
            using (Database1Entities17 context = new Database1Entities17())
            {
                IQueryable<MRDBmvc.Models.song> query = from y in context.songs select y;
                
                List<MRDBmvc.Models.song> list = query.ToList();
                string s = "";
                int i = 0;
                foreach (MRDBmvc.Models.song y in list)
                {
                    if (y.name == song)
                    {
                        // Likes are stored as text: "41" parses to 41, becomes 42, and "42" is
                        // written back and returned.
                        i = Convert.ToInt32(y.likes);
                        i++;
                       s = i.ToString();
                        y.likes = s;

                        context.SaveChanges();
                        break;
                            
                    }
                    
                }

                return s;
            }
        }


        public string saveDislike(string song)
        {
            using (Database1Entities17 context = new Database1Entities17())
            {
                IQueryable<MRDBmvc.Models.song> query = from y in context.songs select y;

                List<MRDBmvc.Models.song> list = query.ToList();
                string s = "";
                int i = 0;
                foreach (MRDBmvc.Models.song y in list)
                {
                    if (y.name == song)
                    {
                        i = Convert.ToInt32(y.dislikes);
                        i++;
                        s = i.ToString();
                        y.dislikes = s;

                        // The loop stops after saving, so only the first song with that name
                        // changes, even when several songs share it.
                        context.SaveChanges();
                        break;

                    }

                }

                return s;
            }
        }
    }
}
