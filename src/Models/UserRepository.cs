/*
 * Manages user accounts in the registertables set. RegisterUser scans the stored users for the
 * same username. Only when none matches does it hash the password with Crypto.HashPassword and
 * insert the row, returning 1; otherwise it returns 0. checkUsername runs the same scan and
 * returns 0 when the name is taken and 1 when it is free.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Web;
using System.Web.Helpers;

namespace MRDBmvc.Models
{
    public class UserRepository : IUserRepository
    {
        public int RegisterUser(registertable std)
        {
            using (Database1Entities14 context = new Database1Entities14())
            {
                IQueryable<registertable> query = from y in context.registertables select y;
                // Starts at 1 so that an empty table counts as free and the first user can
                // register.
                int exists = 1;
                foreach (registertable y in query)
                {
                    if (std.username == y.username)
                    {
                        exists = 0;
                        break;
                    }
                    else
                        exists = 1;
                }
                if (exists == 1)
                {
                    // The hash replaces the plain password before the row is saved, and
                    // LoginRepository verifies later logins against it. A null password is hashed
                    // as an empty string.
                    std.password = Crypto.HashPassword(std.password ?? "");
                    context.registertables.Add(std);
                    context.SaveChanges();
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }

        public int checkUsername(registertable std)
        {
            using (Database1Entities14 context = new Database1Entities14())
            {
                String t = std.username;
                int exists = 1;
                var query = from y in context.registertables select y;
                List<registertable> list = query.ToList();
                foreach (registertable y in list)
                {
                    // The list is compared in memory with ordinary string equality, so "Bob" and
                    // "bob" count as different names.
                    if (y.username == t)
                    {
                        exists = 0;
                        break;
                    }
                    else
                        exists = 1;
                }
                if ( exists == 0)
                    return 0;
                else
                    return 1;
            }
        }
    }
}
