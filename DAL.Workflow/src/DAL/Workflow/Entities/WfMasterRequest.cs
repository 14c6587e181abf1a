/*
 * Defines the header row that every request type shares, its navigations, and the status codes it
 * uses. RequestTypeCode says which detail navigation holds the request's own data. Most types hang
 * one row there, while bonuses and the two financial payment types hang lists of rows. The
 * signature steps hang off the header as a list. WorkflowStatus gives the codes that RequestStatus
 * and the signature rows' SignatureStatus take.
 */
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.Entities.RecruitRequests;
using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities
{
    /// <summary>The header every request type shares; its detail row hangs off one navigation per type.</summary>
    public class WfMasterRequest
    {
        public int MasterRequestCode { get; set; }
        /// <summary>
        /// One of the RequestTypes codes; it picks the detail navigation below that holds this
        /// request's data, and HeaderData.GetSystemMenuCode maps it to a menu code.
        /// </summary>
        public int RequestTypeCode { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime RequestDate { get; set; }
        /// <summary>
        /// Takes a WorkflowStatus value, from Waiting (1) to Cancelled (4).
        /// </summary>
        public int RequestStatus { get; set; }
        public string Notes { get; set; }
        public bool IsFromMobile { get; set; }
        /// <summary>
        /// Points at another request, loaded through ParentRequestNavigation; null when the request
        /// has no parent.
        /// </summary>
        public int? ParentRequestCode { get; set; }
        /// <summary>
        /// The audit columns are nullable, so a row may lack any of the created, modified or
        /// cancelled stamps.
        /// </summary>
        public int? CreatedBy { get; set; }
        public DateTime? CreationDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public int? CancelledBy { get; set; }
        public DateTime? CancelDate { get; set; }

        public WfRequestType RequestTypeCodeNavigation { get; set; }
        public Employee EmployeeCodeNavigation { get; set; }
        public WfMasterRequest ParentRequestNavigation { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null, so approval steps can be added or enumerated
        /// on a new request without a null check.
        /// </summary>
        public List<WfMasterRequestsSignature> WfMasterRequestsSignatures { get; set; } = new List<WfMasterRequestsSignature>();
        /// <summary>
        /// One navigation per request type; a request is read through the one matching its
        /// RequestTypeCode, for example LoanRequestNavigations when the code is 8.
        /// </summary>
        public GeneralsRequest GeneralsRequestNavigations { get; set; }
        public EmployeeDelegationRequest EmployeeDelegationRequestNavigations { get; set; }
        public PermissionRequest PermissionRequestNavigations { get; set; }
        public ResignationRequest ResignationRequestNavigations { get; set; }
        public BackToWorkRequest BackToWorkRequestNavigations { get; set; }
        public ChangeEmployeeDataRequest ChangeEmployeeDataRequestNavigations { get; set; }
        public IntroductionletterRequest IntroductionletterRequestNavigations { get; set; }
        public PrintBusinessCardRequest PrintBusinessCardRequestNavigations { get; set; }
        public MaintenancesRequest MaintenancesRequestNavigations { get; set; }
        public VehiclesRequest VehiclesRequestNavigations { get; set; }
        public TaskForceRequest TaskForceRequestNavigations { get; set; }
        public CombinedVacationRequest CombinedVacationRequestNavigations { get; set; }
        public LoanRequest LoanRequestNavigations { get; set; }
        /// <summary>
        /// A bonuses request covers several employees, so its rows form a list, started empty like
        /// the signatures.
        /// </summary>
        public List<BonusesRequest> BonusesRequestNavigations { get; set; } = new List<BonusesRequest>();
        public SocialCareRequest SocialCareRequestNavigations { get; set; }
        public NewEmployeesRequest NewEmployeesRequestNavigations { get; set; }
        public NewJobRequest NewJobRequestNavigations { get; set; }
        public RenewContractRequest RenewContractRequestNavigations { get; set; }
        public TransferRequest TransferRequestNavigations { get; set; }
        public MedicalInquiryRequest MedicalInquiryRequestNavigations { get; set; }
        public MedicalInsuranceRequest MedicalInsuranceRequestNavigations { get; set; }
        public ResidenceRequest ResidenceRequestNavigations { get; set; }
        public AirTicketRequest AirTicketRequestNavigations { get; set; }
        public OverTimeRequest OverTimeRequestNavigations { get; set; }
        public PenaltyRequest PenaltyRequestNavigations { get; set; }
        public PromotionRequest PromotionRequestNavigations { get; set; }
        public FingerAreaEmployeeRequest FingerAreaEmployeeRequestNavigations { get; set; }
        /// <summary>
        /// Payment items and HR payment details are lists too, one row per item or per employee,
        /// and start empty.
        /// </summary>
        public List<FinancialPaymentRequestItem> FinancialPaymentRequestNavigations { get; set; } = new List<FinancialPaymentRequestItem>();
        public List<FinancialPaymentHrRequestDetail> FinancialPaymentHrRequestDetailNavigations { get; set; } = new List<FinancialPaymentHrRequestDetail>();
        public FingerPrintRequest FingerPrintRequestNavigations { get; set; }
        public ChangeDayoffRequest ChangeDayoffRequestNavigations { get; set; }
        public CompensationRequestForADayOfRest CompensationRequestForADayOfRestNavigations { get; set; }
    }

    /// <summary>Status of a request and of a signature row (a row not reached yet has none).</summary>
    public static class WorkflowStatus
    {
        public const int Waiting = 1;
        public const int Approved = 2;
        public const int Rejected = 3;
        public const int Cancelled = 4;
    }
}
