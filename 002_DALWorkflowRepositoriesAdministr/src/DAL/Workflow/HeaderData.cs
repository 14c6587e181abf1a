using DAL.Workflow.Entities;
using System.Collections.Generic;

namespace DAL.Workflow
{
    public class LogData
    {
        public string IPAddress { get; set; }
        public int ActionBy { get; set; }
        public int MenuCode { get; set; }
        public string UserName { get; set; }
        public bool IsAuditingDataEnabled { get; set; }
    }

    public class SendMailData
    {
        public bool IsSendMail { get; set; }
        public bool IsGeneralPassword { get; set; }
    }

    /// <summary>Builds the audit and mail data that the controllers hand to the services.</summary>
    public static class HeaderData
    {
        public const string MobileUserName = "Mobile";

        private static readonly Dictionary<int, int> SystemMenuCodes = new Dictionary<int, int>
        {
            [RequestTypes.GeneralRequest] = 197,
            [RequestTypes.PermissionRequest] = 36,
            [RequestTypes.FingerPrintRequest] = 69,
            [RequestTypes.CompensationDayOfRestRequest] = 4,
            [RequestTypes.ChangeDayOffRequest] = 173,
        };

        public static LogData CreateLogData(string ipAddress, int actionBy, int menuCode, string userName, bool isAuditingDataEnabled)
            => new LogData { IPAddress = ipAddress, ActionBy = actionBy, MenuCode = menuCode, UserName = userName, IsAuditingDataEnabled = isAuditingDataEnabled };

        public static SendMailData SendMailData(bool isSendMail, bool isGeneralPassword)
            => new SendMailData { IsSendMail = isSendMail, IsGeneralPassword = isGeneralPassword };

        public static int GetSystemMenuCode(int requestTypeCode)
            => SystemMenuCodes.TryGetValue(requestTypeCode, out var menuCode) ? menuCode : 0;
    }
}
