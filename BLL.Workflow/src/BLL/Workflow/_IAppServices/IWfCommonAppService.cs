using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.FinancialRequests.Dto;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices
{
    public interface IWfCommonAppService
    {
        List<EmailNotificationLogDto> GetGetEmailNotificationLog();
        PermissionRequestAllCommonDto GetAllCommonPermissionRequest(int userCode);
        List<TimePermissionsKindDto> GetTimePermissionsKind();
        List<TimePermissionsTypeDto> GetTimePermissionsType();
        List<InsteadOFTimeSignDto> GetInsteadTimeSign();
        List<PartShiftDto> GetPartShift();
        FinancialPaymentRequestAllCommonDto GetAllCommonFinancialPaymentRequest(int userCode);
        FinancialPaymentHrRequestAllCommonDto GetAllCommonFinancialPaymentHrRequest(int userCode);
    }
}
