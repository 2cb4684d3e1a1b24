// Stand-in for PagedList (not served here): one page of a list, with its page number and page count.
using System.Collections.Generic;
using System.Linq;

namespace PagedList
{
    public interface IPagedList<out T> : IEnumerable<T>
    {
        int PageNumber { get; }
        int PageCount { get; }
    }

    public class PagedList<T> : List<T>, IPagedList<T>
    {
        public PagedList(IEnumerable<T> superset, int pageNumber, int pageSize)
        {
            var all = superset.ToList();
            // No check stops a page number or page size below 1 here; PagedList throws
            // ArgumentOutOfRangeException for them.
            PageNumber = pageNumber;
            PageCount = (all.Count + pageSize - 1) / pageSize;
            AddRange(all.Skip((pageNumber - 1) * pageSize).Take(pageSize));
        }

        public int PageNumber { get; private set; }
        public int PageCount { get; private set; }
    }

    public static class PagedListExtensions
    {
        public static IPagedList<T> ToPagedList<T>(this IEnumerable<T> superset, int pageNumber, int pageSize)
        {
            return new PagedList<T>(superset, pageNumber, pageSize);
        }
    }
}
