/*
 * New employees request contract: paged search, synchronous reads with and without signatures, a
 * save that takes both id and actor, removal, and cancellation.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using System;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.RecruitRequests
{
    public interface INewEmployeesRequestService : ILogData, ISendMailData
    {
        PagingResult<NewEmployeesRequestDto> GetAll(RequestSearchDto search);
        NewEmployeesRequestDto GetDetails(long id);
        NewEmployeesRequestDto GetById(long id);
        NewEmployeesRequestDto GetWithOutSigById(long id);
        /// <summary>
        /// The actor is passed as an argument apart from the DTO.
        /// </summary>
        Task SaveNewEmployeesRequest(NewEmployeesRequestDto value, long id, int actionBy);
        Task Remove(long id, int actionBy);
        void CancelRequest(long id, int actionBy, DateTime actionDate);
    }
}
