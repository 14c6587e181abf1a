/*
 * Declares the contract for introduction letter requests, keyed by int ids except in Remove, with
 * a separate save DTO and one output DTO shared by the listing and lookups.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IIntroductionletterRequestAppService : ILogData, ISendMailData
    {
        PagingResult<WfIntroductionletterRequestOutPutDto> GetAll(RequestSearchDto search);
        Task<WfIntroductionletterRequestOutPutDto> GetDetails(int id);
        /// <summary>
        /// Unlike GetById, this lookup is synchronous.
        /// </summary>
        WfIntroductionletterRequestOutPutDto GetWithOutSigById(int id);
        Task<WfIntroductionletterRequestOutPutDto> GetById(int id);
        Task SaveIntroductionletterRequest(WfIntroductionletterRequestSaveDto value);
        Task Remove(long id, int actionBy);
        /// <summary>
        /// Awaitable; takes the request id and the acting user's code.
        /// </summary>
        Task SendEmailAfterApprovingRequest(int id, int actionBy);
    }
}
