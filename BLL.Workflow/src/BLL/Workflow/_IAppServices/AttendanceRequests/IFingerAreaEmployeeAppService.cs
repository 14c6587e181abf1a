/*
 * Saves a finger-area employee request from a WfMasterRequestDto and reads its signature view by
 * int id. LogData and SendMailData come from the inherited interfaces.
 */
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface IFingerAreaEmployeeAppService : ILogData, ISendMailData
    {
        Task SaveFingerAreaEmployeeRequest(WfMasterRequestDto value);
        FingerAreaEmpDataSignatureDto GetFingerAreaEmployeeRequestSign(int id);
    }
}
