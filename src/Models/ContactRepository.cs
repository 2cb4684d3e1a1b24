/*
 * Saves a contact entry as a new row, using a context that lives only for this insert and is
 * disposed after the commit.
 */
using MRDBmvc.Models;
using System.Web;

namespace MRDBmvc.Models
{
    public class ContactRepository : IContactRepository
    {
      public  void saveContact(contacttable std)
        {
            using (Database1Entities5 context = new Database1Entities5())
            {
                context.contacttables.Add(std);
                context.SaveChanges();
                return;
            }
        }
    }
}
