/*
 * Paging query parameters that also inherit the sort entries from OrderDto.
 */
namespace Allevia.Dtos
{
    public class PagingQueryDto : OrderDto
    {
        public int PageSize { get; set; }
        public int PageIndex { get; set; }
    }
}
