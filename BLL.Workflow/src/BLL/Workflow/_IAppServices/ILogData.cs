using DAL.Workflow;

namespace BLL.Workflow._IAppServices
{
    /// <summary>The audit data a controller hands to a service before a write.</summary>
    public interface ILogData
    {
        LogData LogData { get; set; }
    }

    /// <summary>Whether the service records mail for the people who must act next.</summary>
    public interface ISendMailData
    {
        SendMailData SendMailData { get; set; }
    }
}
