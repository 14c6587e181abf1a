/*
 * Builds the small objects that carry audit and mail settings, and maps request type codes to menu
 * codes. LogData and SendMailData are plain holders, and the two factory methods fill them from
 * their arguments. GetSystemMenuCode reads a fixed dictionary, so a request type with no entry
 * gets 0 rather than an exception.
 */
using DAL.Workflow.Entities;
using System.Collections.Generic;

namespace DAL.Workflow
{
    /// <summary>
    /// Carries, for one action, the caller's address, user code and name, the menu code it is
    /// logged under, and a flag for auditing.
    /// </summary>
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

        /// <summary>
        /// Values come from Enums.Menu, SystemForms or literals. Index initialisers use the
        /// dictionary's setter, so a request type listed twice would keep its last value instead of
        /// throwing.
        /// </summary>
        private static readonly Dictionary<int, int> SystemMenuCodes = new Dictionary<int, int>
        {
            [RequestTypes.GeneralRequest] = 197,
            [RequestTypes.PermissionRequest] = 36,
            [RequestTypes.ResignationRequest] = (int)Enums.Menu.ResignationRequest,
            [RequestTypes.BackToWorkRequest] = (int)Enums.Menu.BackToWorkRequest,
            [RequestTypes.ChangeEmployeeDataRequest] = (int)Enums.Menu.ChangeEmployeeDataRequest,
            [RequestTypes.DisclaimerRequest] = (int)Enums.Menu.DisclaimerRequestSignature,
            [RequestTypes.IntroductionLetterRequest] = 522,
            [RequestTypes.MaintenanceRequest] = 113,
            [RequestTypes.PrintBusinessCardRequest] = 517,
            [RequestTypes.VehicleRequest] = 146,
            [RequestTypes.TaskForceRequest] = 555,
            [RequestTypes.VacationRequest] = 91,
            [RequestTypes.LoanRequest] = 84,
            [RequestTypes.BonusesRequest] = 144,
            [RequestTypes.NewJobRequest] = 237,
            [RequestTypes.TransferRequest] = 335,
            [RequestTypes.NewEmployeesRequest] = 138,
            [RequestTypes.AirTicketRequest] = 66,
            [RequestTypes.MedicalInquiryRequest] = (int)SystemForms.Medical_Inquiry_Contract_Request_Details,
            [RequestTypes.MedicalInsuranceRequest] = (int)SystemForms.MedicalInsuranceRequestDetails,
            [RequestTypes.ResidenceRequest] = (int)Enums.Menu.ResidenceRequests,
            [RequestTypes.OverTimeRequest] = (int)SystemForms.Overtime_Request_Details,
            [RequestTypes.PenaltyRequest] = 124,
            [RequestTypes.PromotionRequest] = 89,
            [RequestTypes.FingerAreaEmployeeRequest] = 5,
            [RequestTypes.FinancialPaymentRequest] = 396,
            [RequestTypes.FinancialPaymentHrRequest] = 399,
            [RequestTypes.FingerPrintRequest] = 69,
            [RequestTypes.CompensationDayOfRestRequest] = 4,
            [RequestTypes.ChangeDayOffRequest] = 173,
        };

        /// <summary>
        /// Copies its arguments one to one into a new LogData; nothing is checked, so a null
        /// address or name is passed on as given.
        /// </summary>
        public static LogData CreateLogData(string ipAddress, int actionBy, int menuCode, string userName, bool isAuditingDataEnabled)
            => new LogData { IPAddress = ipAddress, ActionBy = actionBy, MenuCode = menuCode, UserName = userName, IsAuditingDataEnabled = isAuditingDataEnabled };

        public static SendMailData SendMailData(bool isSendMail, bool isGeneralPassword)
            => new SendMailData { IsSendMail = isSendMail, IsGeneralPassword = isGeneralPassword };

        /// <summary>
        /// Uses TryGetValue, so an unmapped type returns 0: GetSystemMenuCode(2) gives 36, while
        /// GetSystemMenuCode(26) gives 0.
        /// </summary>
        public static int GetSystemMenuCode(int requestTypeCode)
            => SystemMenuCodes.TryGetValue(requestTypeCode, out var menuCode) ? menuCode : 0;
    }
}
