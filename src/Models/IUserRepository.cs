/*
 * Contract for registering users and for checking whether a username is taken.
 */
using System.Web;

namespace MRDBmvc.Models
{
    public interface IUserRepository
    {
        int RegisterUser(registertable obj);
        int checkUsername(registertable obj);
    }
}
