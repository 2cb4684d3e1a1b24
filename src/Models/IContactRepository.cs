/*
 * Contract for storing contact-form entries, bound to ContactRepository in the Ninject setup.
 */
using System.Web;

namespace MRDBmvc.Models
{
    public interface IContactRepository
    {

       void saveContact(contacttable obj);
    }
}
