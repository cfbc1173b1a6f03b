/*
 * One page of results plus the counts needed for paging. The parameterless constructor leaves an
 * empty list with zero counts. The full constructor checks its arguments and derives TotalPage
 * from TotalCount and PageSize.
 */
namespace Allevia.Data
{
    public class Paging<T>
    {
        public Paging()
        {
            List = new List<T>();
        }

        public Paging(List<T> list, int pageSize, int pageIndex,long totalCount)
        {
            // Size and index must be positive, and the index starts at 1; a zero size would also
            // divide by zero when TotalPage is computed.
            if (pageSize <= 0)
            {
                throw new ArgumentOutOfRangeException("pageSize", "不能小于等于0");
            }
            if (pageIndex <= 0)
            {
                throw new ArgumentOutOfRangeException("pageIndex", "不能小于等于0");
            }
            if (totalCount < 0)
            {
                throw new ArgumentOutOfRangeException("totalCount", "不能小于0");
            }

            List = list ?? throw new ArgumentNullException(nameof(list));
            PageSize = pageSize;
            PageIndex = pageIndex;
            TotalCount = totalCount;
            // Decimal division is rounded up: 95 items at size 10 give 9.5, so 10 pages; 0 items
            // give 0 pages.
            TotalPage = Convert.ToInt64(Math.Ceiling(Convert.ToDecimal(totalCount) / PageSize));
            
        }

        /// <summary>
        /// 页数
        /// </summary>
        public long TotalPage { get; set; }

        /// <summary>
        /// 总数量
        /// </summary>
        public long TotalCount { get; set; }

        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 页索引
        /// </summary>
        public int PageIndex { get; set; }

        public List<T> List { get; set; }
    }

   
}
