/*
 * Declares the contract for resignation requests with int ids, except Remove and CancelRequest,
 * which take long ids.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IResignationRequestAppService : ILogData, ISendMailData
    {
        PagingResult<ResignationRequestGridDto> GetAll(RequestSearchDto search);
        /// <summary>
        /// Unlike GetById, the detail lookup also takes an actionBy code.
        /// </summary>
        Task<ResignationRequestDto> GetDetails(int id, int actionBy);
        Task<ResignationRequestDto> GetById(int id);
        /// <summary>
        /// The id defaults to 0.
        /// </summary>
        Task SaveResignationRequest(ResignationRequestDto value, int id = 0);
        Task Remove(long id, int actionBy);
        void CancelRequest(long id, int actionBy, DateTime actionDate);
    }
}
