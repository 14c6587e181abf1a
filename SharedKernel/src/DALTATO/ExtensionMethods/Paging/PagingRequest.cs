/*
 * Pages count from 1; a new request means page 1 of 20 rows.
 */
namespace DALTATO.ExtensionMethods.Paging
{
    public class PagingRequest
    {
        public int PageNumber { get; set; } = 1;
        public int PageSize { get; set; } = 20;
    }
}
