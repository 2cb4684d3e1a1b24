using System.Web;

namespace MRDBmvc.Models
{
    public interface IAPP
    {
        int RegisterUser(registertable obj);
        int save1(registertable obj);
    }
}
