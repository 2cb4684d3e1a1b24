using System.Web;

namespace MRDBmvc.Models
{
    public interface IAPP2
    {

       void saveContact(contacttable obj);
    }
}
