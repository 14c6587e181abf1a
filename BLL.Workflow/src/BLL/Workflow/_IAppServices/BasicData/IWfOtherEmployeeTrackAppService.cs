/*
 * Same lookup as the employee track service, with an extra otherCode argument beside the employee
 * and request type codes.
 */
using Models.Workflow.BasicData.Dto;

namespace BLL.Workflow._IAppServices.BasicData
{
    public interface IWfOtherEmployeeTrackAppService
    {
        WfEmpTrackGetCustomDto GetOtherEmployeeTrack(int employeeCode, int requestTypeCode, int otherCode, bool isOverloadBudget);
    }
}
