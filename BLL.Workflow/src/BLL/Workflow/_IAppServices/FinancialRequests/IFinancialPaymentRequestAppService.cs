/*
 * Financial payment request contract: paged search, reads with and without signatures keyed by int
 * id, save with a separate id, removal, and an employee-plus-foundation lookup by employee code.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.FinancialRequests
{
    public interface IFinancialPaymentRequestAppService : ILogData, ISendMailData
    {
        Task<PagingResult<WfFinancialPaymentRequestOutPutGridDto>> GetAll(RequestSearchDto search);
        Task<WfFinancialPaymentRequestOutPutDto> GetDetails(int id);
        /// <summary>
        /// The one synchronous read in this contract.
        /// </summary>
        WfFinancialPaymentRequestOutPutDto GetWithOutSigById(int id);
        Task<WfFinancialPaymentRequestOutPutDto> GetById(int id);
        Task SaveFinancialPaymentRequest(WfFinancialPaymentRequestSaveDto value, int id);
        Task Remove(long id, int actionBy);
        FinancialPaymentEmployeeInfoDto GetEmployeeInfoAndFoundationName(int employeeCode);
    }
}
