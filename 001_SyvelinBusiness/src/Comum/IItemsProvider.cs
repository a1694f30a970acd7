/*
 * Supplies items in pages: a total count, and a range read from a start index that also reports
 * the overall count.
 */
using System.Collections.Generic;

namespace Syvelin.Business.Comum
{
    public interface IItemsProvider<T>
    {
        int FetchCount();
        IList<T> FetchRange(int startIndex, int pageCount, out int overallCount);
    }
}
