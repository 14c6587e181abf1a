/*
 * Social care request contract whose reads and paged search all use WfSocialCareRequestSaveDto. It
 * also offers save, removal, and employee data for each social care type.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.FinancialRequests
{
    public interface ISocialCareRequestAppService : ILogData, ISendMailData
    {
        Task<PagingResult<WfSocialCareRequestSaveDto>> GetAll(RequestSearchDto search);
        Task<WfSocialCareRequestSaveDto> GetDetails(long id);
        WfSocialCareRequestSaveDto GetWithOutSigById(long id);
        Task<WfSocialCareRequestSaveDto> GetById(long id);
        Task SaveSocialCareRequest(WfSocialCareRequestSaveDto value, long id = 0);
        Task Remove(long id, int actionBy);
        /// <summary>
        /// masterRequestCode is nullable, and year is passed explicitly beside the employee and
        /// type codes.
        /// </summary>
        SocialCareEmpDataDto GetEmpDataBySocialCareTypeCode(int employeeCode, int socialCareTypeCode, int? masterRequestCode, int year);
    }
}
