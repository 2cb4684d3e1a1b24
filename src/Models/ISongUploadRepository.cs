using System.Web;

namespace MRDBmvc.Models
{
    public  interface ISongUploadRepository
    {
        void save4(song std);
    }
}
