/*
 * Maps each request type code to its Arabic and English names, and names as constants the codes
 * the code refers to. The constants are grouped by area rather than listed in numeric order.
 */
namespace DAL.Workflow.Entities
{
    public class WfRequestType
    {
        /// <summary>
        /// The key that WfMasterRequest.RequestTypeCode and the RequestTypes constants refer to.
        /// </summary>
        public int RequestTypeCode { get; set; }
        public string RequestTypeNameAr { get; set; }
        public string RequestTypeNameEn { get; set; }
    }

    /// <summary>The request type codes that the code itself refers to (rows seeded in WorkflowContext).</summary>
    public static class RequestTypes
    {
        /// <summary>
        /// Each code appears once; HeaderData fills its dictionary through the indexer, so a
        /// repeated code would overwrite an earlier menu code instead of throwing.
        /// </summary>
        public const int GeneralRequest = 1;
        public const int PermissionRequest = 2;
        public const int ResignationRequest = 7;
        public const int BackToWorkRequest = 12;
        public const int ChangeEmployeeDataRequest = 33;
        public const int DisclaimerRequest = 34;
        public const int IntroductionLetterRequest = 13;
        public const int MaintenanceRequest = 14;
        public const int PrintBusinessCardRequest = 17;
        public const int VehicleRequest = 21;
        public const int TaskForceRequest = 30;
        /// <summary>
        /// VacationRequest (11) and ResignationRequest (7) are the two types a FollowRequest
        /// follows up.
        /// </summary>
        public const int VacationRequest = 11;
        public const int LoanRequest = 8;
        public const int BonusesRequest = 9;
        public const int NewJobRequest = 23;
        public const int TransferRequest = 24;
        public const int NewEmployeesRequest = 25;
        /// <summary>
        /// RenewContractRequest (26) and SocialCareRequest (31) have no entry in HeaderData's menu
        /// map, so GetSystemMenuCode returns 0 for them.
        /// </summary>
        public const int RenewContractRequest = 26;
        public const int SocialCareRequest = 31;
        public const int AirTicketRequest = 10;
        public const int MedicalInquiryRequest = 15;
        public const int MedicalInsuranceRequest = 16;
        public const int ResidenceRequest = 19;
        public const int OverTimeRequest = 4;
        public const int PenaltyRequest = 5;
        public const int PromotionRequest = 6;
        public const int FinancialPaymentRequest = 28;
        public const int FinancialPaymentHrRequest = 29;
        public const int FingerAreaEmployeeRequest = 38;
        public const int FingerPrintRequest = 3;
        public const int CompensationDayOfRestRequest = 27;
        public const int ChangeDayOffRequest = 35;
    }
}
