/*
 * One contact-form record: an integer id with name, email and message text.
 */
namespace MRDBmvc.Models
{
    public partial class contacttable
    {
        public int id { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public string message { get; set; }
    }
}
