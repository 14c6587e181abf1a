/*
 * Declares the contract for change-of-employee-data requests, using the shared WfMasterRequestDto
 * for listing, lookups and saving, with int ids everywhere except Remove, which takes a long.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IChangeEmployeeDataRequestAppService : ILogData, ISendMailData
    {
        PagingResult<WfMasterRequestDto> GetAll(RequestSearchDto search);
        Task<WfMasterRequestDto> GetDetails(int id);
        Task<WfMasterRequestDto> GetById(int id);
        Task SaveChangeEmployeeDataRequest(WfMasterRequestDto value, int id);
        Task Remove(long id, int actionBy);
    }
}
