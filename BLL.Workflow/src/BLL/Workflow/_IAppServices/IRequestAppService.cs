using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices
{
    /// <summary>What every request type offers: search, reads, and changes while nobody has signed.</summary>
    public interface IRequestAppService<TSaveDto> : ILogData, ISendMailData
    {
        PagingResult<WfMasterRequestDto> GetAll(RequestSearchDto search);
        Task<WfMasterRequestDto> GetDetails(int id);
        WfMasterRequestDto GetWithOutSigById(int id);
        Task<WfMasterRequestDto> GetById(int id);
        Task Add(TSaveDto dto);
        Task Edit(TSaveDto dto);
        Task Remove(long id, int actionBy);
    }
}
