using System.Web;


namespace MRDBmvc.Models
{
    public interface IAPP1
    {
        int saveLogin(registertable obj);
    }
}
