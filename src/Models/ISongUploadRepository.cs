/*
 * Contract for storing an uploaded song's row, used by the upload controller.
 */
using System.Web;

namespace MRDBmvc.Models
{
    public  interface ISongUploadRepository
    {
        void saveSong(song std);
    }
}
