using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices
{
    /// <summary>A request type's search, reads in the shape TDto, and changes while nobody has signed.</summary>
    public interface IDetailRequestAppService<TSaveDto, TDto> : ILogData, ISendMailData
    {
        PagingResult<TDto> GetAll(RequestSearchDto search);
        TDto GetDetails(int id);
        TDto GetWithOutSigById(int id);
        TDto GetById(int id);
        Task Add(TSaveDto dto);
        Task Edit(TSaveDto dto);
        Task Remove(long id, int actionBy);
    }
}
