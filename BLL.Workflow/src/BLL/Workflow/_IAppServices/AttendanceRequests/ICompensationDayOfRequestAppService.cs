/*
 * Declares the contract for compensation requests for a day of rest, with long ids and a single
 * DTO for listing, lookups and saving.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface ICompensationDayOfRequestAppService : ILogData, ISendMailData
    {
        PagingResult<CompensationRequestForADayOfRestDto> GetAll(RequestSearchDto search);
        /// <summary>
        /// The detail lookup takes a withSignatures flag; GetWithOutSigById is the synchronous
        /// lookup by id.
        /// </summary>
        Task<CompensationRequestForADayOfRestDto> GetDetails(long id, bool withSignatures);
        Task<CompensationRequestForADayOfRestDto> GetById(long id);
        CompensationRequestForADayOfRestDto GetWithOutSigById(long id);
        /// <summary>
        /// The id defaults to 0.
        /// </summary>
        Task SaveCompensationDayOfRequest(CompensationRequestForADayOfRestDto value, long id = 0);
        Task Remove(long id, int actionBy);
        void CancelRequest(long id, int actionBy, DateTime actionDate);
        /// <summary>
        /// Both the date and the employee code are nullable; the result is an unpaged list of
        /// allowance types.
        /// </summary>
        List<AllowanceTypeDto> GetCompensationAllowanceTypeByDate(DateTime? requestDate, int? employeeCode);
    }
}
