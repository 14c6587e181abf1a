/*
 * Declares the contract for air ticket requests: a paged listing by search DTO, detail and id
 * lookups by long id, saving, removal and cancellation, and a query of an employee's consumed
 * requests from a ticket date onward.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IAirTicketRequestAppService : ILogData, ISendMailData
    {
        PagingResult<AirTicketRequestDto> GetAll(RequestSearchDto search);
        Task<AirTicketRequestDto> GetDetails(long id);
        Task<AirTicketRequestDto> GetById(long id);
        Task SaveAirTicketRequest(AirTicketRequestDto value, long id);
        /// <summary>
        /// Remove is awaitable, while CancelRequest is synchronous and takes the action date from
        /// the caller.
        /// </summary>
        Task Remove(long id, int actionBy);
        void CancelRequest(long id, int actionBy, DateTime actionDate);
        List<AirTicketRequestDto> GetConsumedAirTicketRequest(int employeeCode, DateTime ticketFromDate);
    }
}
