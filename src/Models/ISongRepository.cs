using System.Collections.Generic;
using System.Web;

namespace MRDBmvc.Models
{
    public interface ISongRepository
    {
        List<song> search(song obj);
        string save2(string x);
        string save3(string y);


    }
}
