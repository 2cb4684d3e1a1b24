/*
 * One registered account: an integer id with username and password strings.
 */
namespace MRDBmvc.Models
{
    public partial class registertable
    {
        public int id { get; set; }
        public string username { get; set; }
        public string password { get; set; }
    }
}
