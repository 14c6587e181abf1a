using Models.Workflow;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    /// <summary>Starts the disclaimer request of an approved resignation.</summary>
    public interface IDisclaimerRequestAppService : ILogData, ISendMailData
    {
        Task Add(WfMasterRequestSaveDto dto);
    }
}
