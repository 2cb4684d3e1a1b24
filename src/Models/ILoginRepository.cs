/*
 * Contract for credential checks; the login controller treats the result 1 as a match.
 */
using System.Web;


namespace MRDBmvc.Models
{
    public interface ILoginRepository
    {
        int saveLogin(registertable obj);
    }
}
