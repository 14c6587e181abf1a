/*
 * Returns a WfEmpTrackGetCustomDto for an employee code, a request type code and a budget-overload
 * flag.
 */
using Models.Workflow.BasicData.Dto;

namespace BLL.Workflow._IAppServices.BasicData
{
    public interface IWfEmployeeTrackAppService
    {
        WfEmpTrackGetCustomDto GetEmployeeTrack(int employeeCode, int requestTypeCode, bool isOverloadBudget);
    }
}
