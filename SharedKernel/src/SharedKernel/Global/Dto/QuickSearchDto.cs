using DALTATO.ExtensionMethods.Paging;

namespace SharedKernel.Global.Dto
{
    /// <summary>A search by one text over a list, one page at a time.</summary>
    public class QuickSearchDto
    {
        public string SearchText { get; set; }
        public PagingRequest PagingRequest { get; set; }
    }
}
