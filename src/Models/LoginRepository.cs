/*
 * Checks a login by walking every stored user and comparing the username and password. The
 * password is checked with Crypto.VerifyHashedPassword against the hash that UserRepository
 * stored. The method returns 1 at the first user that matches both, otherwise 0, including when
 * the table is empty.
 */
using System.Linq;
using System.Web;
using System.Web.Helpers;

namespace MRDBmvc.Models
{
    public class LoginRepository : ILoginRepository
    {

        public int saveLogin(registertable std)
        {

            using (Database1Entities14 context = new Database1Entities14())
            {
                IQueryable<registertable> query = from y in context.registertables select y;
                int exists = 0;

                foreach (registertable y in query)
                {

                    // A null posted password is checked as an empty string, so verification always
                    // receives a string.
                    if (std.username == y.username && Crypto.VerifyHashedPassword(y.password, std.password ?? ""))
                    {
                        exists = 1;
                        break;
                    }
                    else
                        exists = 0;
                }
                if (exists == 1)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
