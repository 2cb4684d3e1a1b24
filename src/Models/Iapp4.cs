using System.Web;

namespace MRDBmvc.Models
{
    public  interface Iapp4
    {
        void save4(song std);
    }
}
