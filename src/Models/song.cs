/*
 * A song record: integer id, name and artist, with likes and dislikes kept as strings.
 */
namespace MRDBmvc.Models
{
    public partial class song
    {
        public int id { get; set; }
        public string name { get; set; }
        public string artist { get; set; }
        public string likes { get; set; }
        public string dislikes { get; set; }
    }
}
