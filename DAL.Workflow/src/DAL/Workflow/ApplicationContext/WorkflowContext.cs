/*
 * Maps the workflow database for EF Core. It holds one master request table that every request
 * type hangs from, a detail table per request type, signature rows, lookups and employee data.
 * WfMasterRequest is the hub. Most detail entities use its MasterRequestCode as both key and
 * foreign key, so a detail row cannot exist without a master row of the same code. OnConfiguring
 * points each instance at SQL Server through ConnectionManager. OnModelCreating sets keys,
 * relations and seed rows, and migrations carry these into the database.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.General;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.Entities.RecruitRequests;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global;

namespace DAL.Workflow.ApplicationContext
{
    /// <summary>Works on the database that the current request's headers chose (ConnectionManager).</summary>
    public class WorkflowContext : DbContext
    {
        /// <summary>
        /// Options come from the caller. OnConfiguring still runs for every instance built with
        /// them, so the connection string set there applies on top of these options.
        /// </summary>
        public WorkflowContext(DbContextOptions<WorkflowContext> options) : base(options) { }

        /// <summary>
        /// Request type lookup; its rows are seeded below with fixed codes.
        /// </summary>
        public DbSet<WfRequestType> WfRequestTypes { get; set; }
        public DbSet<UserPrivilege> UserPrivileges { get; set; }
        /// <summary>
        /// One row per request of any type. Type-specific data lives in the detail sets, linked by
        /// MasterRequestCode.
        /// </summary>
        public DbSet<WfMasterRequest> WfMasterRequests { get; set; }
        /// <summary>
        /// Approval signatures, many per master request, linked by MasterRequestCode.
        /// </summary>
        public DbSet<WfMasterRequestsSignature> WfMasterRequestsSignatures { get; set; }
        public DbSet<WfEmpTrack> WfEmpTracks { get; set; }
        public DbSet<Employee> Employees { get; set; }
        public DbSet<Section> Sections { get; set; }
        public DbSet<Position> Positions { get; set; }
        public DbSet<Location> Locations { get; set; }
        public DbSet<EmailNotificationLog> EmailNotificationLogs { get; set; }
        public DbSet<GeneralsRequest> GeneralsRequests { get; set; }
        public DbSet<GeneralRequestType> GeneralRequestTypes { get; set; }
        public DbSet<EmployeeDelegationRequest> EmployeeDelegationRequests { get; set; }
        public DbSet<FollowRequest> FollowRequests { get; set; }
        public DbSet<FollowVacationRequest> FollowVacationRequest { get; set; }
        public DbSet<FollowResignationRequest> FollowResignationRequest { get; set; }
        public DbSet<TimeCheckPure> TimeCheckPures { get; set; }
        public DbSet<CircularsDecision> CircularsDecisions { get; set; }
        public DbSet<PayrollClosing> PayrollClosings { get; set; }
        public DbSet<LabelsName> LabelsNames { get; set; }
        public DbSet<CircularsDecisionType> CircularsDecisionTypes { get; set; }
        public DbSet<CircularsDecisionRead> CircularsDecisionReads { get; set; }
        public DbSet<PermissionRequest> PermissionRequests { get; set; }
        public DbSet<TimePermissionsKind> TimePermissionsKinds { get; set; }
        public DbSet<TimePermissionsType> TimePermissionsTypes { get; set; }
        public DbSet<InsteadOFTimeSign> InsteadOFTimeSigns { get; set; }
        public DbSet<PartShift> PartShifts { get; set; }
        public DbSet<ResignationRequest> ResignationRequests { get; set; }
        public DbSet<ResignationReason> ResignationReasons { get; set; }
        public DbSet<BackToWorkRequest> BackToWorkRequests { get; set; }
        public DbSet<ChangeEmployeeDataRequest> ChangeEmployeeDataRequests { get; set; }
        public DbSet<EmployeeRequestData> EmployeeRequestData { get; set; }
        public DbSet<HRStatus> HRStatuses { get; set; }
        public DbSet<EmployeeVacationBalance> EmployeeVacationBalances { get; set; }
        public DbSet<IntroductionletterRequest> IntroductionletterRequests { get; set; }
        public DbSet<PrintBusinessCardRequest> PrintBusinessCardRequests { get; set; }
        public DbSet<CardNo> CardNos { get; set; }
        public DbSet<MaintenancesRequest> MaintenancesRequests { get; set; }
        public DbSet<MaintenanceType> MaintenanceTypes { get; set; }
        public DbSet<VehiclesRequest> VehiclesRequests { get; set; }
        public DbSet<TaskForceRequest> TaskForceRequests { get; set; }
        public DbSet<TaskForceRequestEmployee> TaskForceRequestEmployees { get; set; }
        public DbSet<CombinedVacationRequest> CombinedVacationRequests { get; set; }
        public DbSet<CombinedVacationsRequestDetail> CombinedVacationsRequestDetails { get; set; }
        public DbSet<VacationType> VacationTypes { get; set; }
        public DbSet<Holiday> Holidays { get; set; }
        public DbSet<VacationConfig> VacationConfigs { get; set; }
        public DbSet<ClientBranch> ClientBranches { get; set; }
        public DbSet<ClientBranchEmployee> ClientBranchEmployees { get; set; }
        public DbSet<MissionPlace> MissionPlaces { get; set; }
        public DbSet<LoanRequest> LoanRequests { get; set; }
        public DbSet<LoanType> LoanTypes { get; set; }
        public DbSet<EmployeeSalary> EmployeeSalaries { get; set; }
        public DbSet<BonusesRequest> BonusesRequests { get; set; }
        public DbSet<BonusType> BonusTypes { get; set; }
        public DbSet<SocialCareRequest> SocialCareRequests { get; set; }
        public DbSet<SocialCareType> SocialCareTypes { get; set; }
        public DbSet<UserSectionPrivilege> UserSectionPrivileges { get; set; }
        public DbSet<PositionCondition> PositionConditions { get; set; }
        public DbSet<NewEmployeesRequest> NewEmployeesRequests { get; set; }
        public DbSet<NewJobRequest> NewJobRequests { get; set; }
        public DbSet<RenewContractRequest> RenewContractRequests { get; set; }
        public DbSet<RecommendationType> RecommendationTypes { get; set; }
        public DbSet<TransferRequest> TransferRequests { get; set; }
        public DbSet<MedicalInquiryRequest> MedicalInquiryRequests { get; set; }
        public DbSet<MedicalInsuranceRequest> MedicalInsuranceRequests { get; set; }
        public DbSet<MedicalInsuranceRelation> MedicalInsuranceRelations { get; set; }
        public DbSet<ResidenceRequest> ResidenceRequests { get; set; }
        public DbSet<ResidenceType> ResidenceTypes { get; set; }
        public DbSet<TypeResidencyFee> TypeResidencyFees { get; set; }
        public DbSet<EmployeeResidence> EmployeeResidences { get; set; }
        public DbSet<AirTicketRequest> AirTicketRequests { get; set; }
        public DbSet<AirTicketOffer> AirTicketOffers { get; set; }
        public DbSet<Airline> Airlines { get; set; }
        public DbSet<OverTimeRequest> OverTimeRequests { get; set; }
        /// <summary>
        /// Final signatures for overtime requests. They are kept apart from
        /// WfMasterRequestsSignatures and attached to the overtime detail.
        /// </summary>
        public DbSet<OverTimeRequestFinalSignature> OverTimeRequestFinalSignatures { get; set; }
        public DbSet<OvertimeType> OvertimeTypes { get; set; }
        public DbSet<CostCenter> CostCenters { get; set; }
        public DbSet<OvertimeDependOnType> OvertimeDependOnTypes { get; set; }
        public DbSet<WeeklyRestDay> WeeklyRestDays { get; set; }
        public DbSet<OverTimeSetting> OverTimeSettings { get; set; }
        public DbSet<PenaltyRequest> PenaltyRequests { get; set; }
        public DbSet<PenaltyType> PenaltyTypes { get; set; }
        public DbSet<PromotionRequest> PromotionRequests { get; set; }
        public DbSet<PromotionReason> PromotionReasons { get; set; }
        public DbSet<FactorType> FactorTypes { get; set; }
        public DbSet<BandSalary> BandSalaries { get; set; }
        public DbSet<PositionBudget> PositionBudgets { get; set; }
        public DbSet<FingerArea> FingerAreas { get; set; }
        public DbSet<FingerAreaCheckPointLog> FingerAreaCheckPointLogs { get; set; }
        public DbSet<FingerAreaProject> FingerAreaProjects { get; set; }
        public DbSet<FingerAreaUnit> FingerAreaUnits { get; set; }
        public DbSet<FingerAreaLogInProject> FingerAreaLogInProjects { get; set; }
        public DbSet<FingerAreaEmployeeRequest> FingerAreaEmployeeRequests { get; set; }
        public DbSet<FinancialPaymentRequestItem> FinancialPaymentRequestItems { get; set; }
        public DbSet<FinancialPaymentHrRequestDetail> FinancialPaymentHrRequestDetails { get; set; }
        public DbSet<Foundation> Foundations { get; set; }
        public DbSet<EmployeeFoundation> EmployeeFoundations { get; set; }
        public DbSet<FingerPrintRequest> FingerPrintRequests { get; set; }
        public DbSet<ChangeDayoffRequest> ChangeDayoffRequests { get; set; }
        public DbSet<CompensationRequestForADayOfRest> CompensationRequestsForADayOfRest { get; set; }
        /// <summary>
        /// Final signatures for compensation-day-of-rest requests, laid out the same way as the
        /// overtime ones.
        /// </summary>
        public DbSet<CompensationRequestFinalSignature> CompensationRequestFinalSignatures { get; set; }
        public DbSet<AllowanceType> AllowanceTypes { get; set; }

        /// <summary>
        /// Runs when an instance first configures itself, so ConnectionManager.AppConnectionString
        /// is read at that moment. An instance works against the database named by the string it
        /// read then.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
            => optionsBuilder.UseSqlServer(ConnectionManager.AppConnectionString);

        /// <summary>
        /// Entities and properties not set here fall back to EF Core conventions or to attributes
        /// on the entity classes. Any change here changes the model that the next migration is
        /// built from.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<WfRequestType>().HasKey(p => p.RequestTypeCode);
            // ValueGeneratedNever makes the application supply every code. The seed rows below
            // need this because each one names its own fixed code. An insert that leaves the code
            // unset saves 0 instead of a database-assigned number.
            modelBuilder.Entity<WfRequestType>().Property(p => p.RequestTypeCode).ValueGeneratedNever();
            // Seeds codes 1 to 39, each with an English and an Arabic name. Migrations insert,
            // update or delete these rows to match this list. Renumbering a code makes the next
            // migration delete the old row, which WfMasterRequest rows point at through
            // RequestTypeCode. A new request type needs a code above 39.
            modelBuilder.Entity<WfRequestType>().HasData(
                new WfRequestType { RequestTypeCode = 1, RequestTypeNameEn = "General Request", RequestTypeNameAr = "طلب عام" },
                new WfRequestType { RequestTypeCode = 2, RequestTypeNameEn = "Permission Request", RequestTypeNameAr = "طلب استئذان" },
                new WfRequestType { RequestTypeCode = 3, RequestTypeNameEn = "Finger Print Request", RequestTypeNameAr = "طلب بصمة" },
                new WfRequestType { RequestTypeCode = 4, RequestTypeNameEn = "Over Time Request", RequestTypeNameAr = "طلب عمل إضافي" },
                new WfRequestType { RequestTypeCode = 5, RequestTypeNameEn = "Penalty Request", RequestTypeNameAr = "طلب جزاء" },
                new WfRequestType { RequestTypeCode = 6, RequestTypeNameEn = "Promotion Request", RequestTypeNameAr = "طلب ترقية" },
                new WfRequestType { RequestTypeCode = 7, RequestTypeNameEn = "Resignation Request", RequestTypeNameAr = "طلب استقالة" },
                new WfRequestType { RequestTypeCode = 8, RequestTypeNameEn = "Loan Request", RequestTypeNameAr = "طلب سلفة" },
                new WfRequestType { RequestTypeCode = 9, RequestTypeNameEn = "Bonuses Request", RequestTypeNameAr = "طلب مكافأة" },
                new WfRequestType { RequestTypeCode = 10, RequestTypeNameEn = "Air Ticket Request", RequestTypeNameAr = "طلب تذكرة طيران" },
                new WfRequestType { RequestTypeCode = 11, RequestTypeNameEn = "Vacation Request", RequestTypeNameAr = "طلب إجازة" },
                new WfRequestType { RequestTypeCode = 12, RequestTypeNameEn = "Back To Work Request", RequestTypeNameAr = "طلب مباشرة عمل" },
                new WfRequestType { RequestTypeCode = 13, RequestTypeNameEn = "Introduction Letter Request", RequestTypeNameAr = "طلب خطاب تعريف" },
                new WfRequestType { RequestTypeCode = 14, RequestTypeNameEn = "Maintenance Request", RequestTypeNameAr = "طلب صيانة" },
                new WfRequestType { RequestTypeCode = 15, RequestTypeNameEn = "Medical Inquiry Request", RequestTypeNameAr = "طلب استفسار طبي" },
                new WfRequestType { RequestTypeCode = 16, RequestTypeNameEn = "Medical Insurance Request", RequestTypeNameAr = "طلب تأمين طبي" },
                new WfRequestType { RequestTypeCode = 17, RequestTypeNameEn = "Print Business Card Request", RequestTypeNameAr = "طلب طباعة بطاقة عمل" },
                new WfRequestType { RequestTypeCode = 18, RequestTypeNameEn = "Reimbursement Request", RequestTypeNameAr = "طلب استرداد مصروفات" },
                new WfRequestType { RequestTypeCode = 19, RequestTypeNameEn = "Residence Request", RequestTypeNameAr = "طلب إقامة" },
                new WfRequestType { RequestTypeCode = 20, RequestTypeNameEn = "Scholarship Request", RequestTypeNameAr = "طلب بعثة دراسية" },
                new WfRequestType { RequestTypeCode = 21, RequestTypeNameEn = "Vehicle Request", RequestTypeNameAr = "طلب سيارة" },
                new WfRequestType { RequestTypeCode = 22, RequestTypeNameEn = "Purchases Request", RequestTypeNameAr = "طلب مشتريات" },
                new WfRequestType { RequestTypeCode = 23, RequestTypeNameEn = "New Job Request", RequestTypeNameAr = "طلب وظيفة جديدة" },
                new WfRequestType { RequestTypeCode = 24, RequestTypeNameEn = "Transfer Request", RequestTypeNameAr = "طلب نقل" },
                new WfRequestType { RequestTypeCode = 25, RequestTypeNameEn = "New Employees Request", RequestTypeNameAr = "طلب تعيين موظفين" },
                new WfRequestType { RequestTypeCode = 26, RequestTypeNameEn = "Renew Contract Request", RequestTypeNameAr = "طلب تجديد عقد" },
                new WfRequestType { RequestTypeCode = 27, RequestTypeNameEn = "Compensation Day Of Rest Request", RequestTypeNameAr = "طلب تعويض يوم راحة" },
                new WfRequestType { RequestTypeCode = 28, RequestTypeNameEn = "Financial Payment Request", RequestTypeNameAr = "طلب صرف مالي" },
                new WfRequestType { RequestTypeCode = 29, RequestTypeNameEn = "Financial Payment HR Request", RequestTypeNameAr = "طلب صرف مالي للموارد البشرية" },
                new WfRequestType { RequestTypeCode = 30, RequestTypeNameEn = "Task Force Request", RequestTypeNameAr = "طلب انتداب" },
                new WfRequestType { RequestTypeCode = 31, RequestTypeNameEn = "Social Care Request", RequestTypeNameAr = "طلب رعاية اجتماعية" },
                new WfRequestType { RequestTypeCode = 32, RequestTypeNameEn = "Mission Request", RequestTypeNameAr = "طلب مأمورية" },
                new WfRequestType { RequestTypeCode = 33, RequestTypeNameEn = "Change Employee Data Request", RequestTypeNameAr = "طلب تعديل بيانات موظف" },
                new WfRequestType { RequestTypeCode = 34, RequestTypeNameEn = "Disclaimer Request", RequestTypeNameAr = "طلب إخلاء طرف" },
                new WfRequestType { RequestTypeCode = 35, RequestTypeNameEn = "Change Day Off Request", RequestTypeNameAr = "طلب تغيير يوم الراحة" },
                new WfRequestType { RequestTypeCode = 36, RequestTypeNameEn = "New Section Request", RequestTypeNameAr = "طلب قسم جديد" },
                new WfRequestType { RequestTypeCode = 37, RequestTypeNameEn = "Change Section Request", RequestTypeNameAr = "طلب تغيير قسم" },
                new WfRequestType { RequestTypeCode = 38, RequestTypeNameEn = "Finger Area Employee Request", RequestTypeNameAr = "طلب منطقة بصمة" },
                new WfRequestType { RequestTypeCode = 39, RequestTypeNameEn = "Employee Delegation Request", RequestTypeNameAr = "طلب تفويض" });
            // Composite key: one privilege row per user and menu pair, so the same pair cannot be
            // stored twice.
            modelBuilder.Entity<UserPrivilege>().HasKey(p => new { p.UserCode, p.MenuCode });
            // These keys are named explicitly because they do not follow the Id or
            // type-name-plus-Id pattern that EF Core finds on its own.
            modelBuilder.Entity<WfEmpTrack>().HasKey(p => p.TrackCode);
            modelBuilder.Entity<Section>().HasKey(p => p.SectionCode);
            modelBuilder.Entity<Position>().HasKey(p => p.PositionCode);
            modelBuilder.Entity<Location>().HasKey(p => p.LocationCode);
            modelBuilder.Entity<EmailNotificationLog>().HasKey(p => p.LogCode);
            modelBuilder.Entity<GeneralRequestType>().HasKey(p => p.GeneralRequestTypeCode);
            // Employee keys on EmployeeCode and points to its section, position and location.
            // WithMany() with no argument means those lookups hold no collection of employees.
            modelBuilder.Entity<Employee>(e =>
            {
                e.HasKey(p => p.EmployeeCode);
                e.HasOne(p => p.SectionCodeNavigation).WithMany().HasForeignKey(p => p.SectionCode);
                e.HasOne(p => p.PositionCodeNavigation).WithMany().HasForeignKey(p => p.PositionCode);
                e.HasOne(p => p.LocationCodeNavigation).WithMany().HasForeignKey(p => p.LocationCode);
            });
            // Configures the master request and every per-type detail that hangs off it.
            modelBuilder.Entity<WfMasterRequest>(e =>
            {
                e.HasKey(p => p.MasterRequestCode);
                // Each master points to a request type row by RequestTypeCode, so the code must
                // match a seeded or later added type.
                e.HasOne(p => p.RequestTypeCodeNavigation).WithMany().HasForeignKey(p => p.RequestTypeCode);
                e.HasOne(p => p.EmployeeCodeNavigation).WithMany().HasForeignKey(p => p.EmployeeCode);
                // Self-reference: ParentRequestCode links a request to another master request, and
                // the parent has no list of its children.
                e.HasOne(p => p.ParentRequestNavigation).WithMany().HasForeignKey(p => p.ParentRequestCode);
                // Unlike the details below, this relation is set from both ends. Each signature
                // reaches its master through MasterRequestCodeNavigation, and the master lists its
                // signatures.
                e.HasMany(p => p.WfMasterRequestsSignatures).WithOne(p => p.MasterRequestCodeNavigation).HasForeignKey(p => p.MasterRequestCode);
                // One-to-one details: HasForeignKey<T> puts the foreign key on the detail's
                // MasterRequestCode. Most detail entities also use that column as their own key
                // further down, so such a detail row takes its master's code and at most one
                // exists per master.
                e.HasOne(p => p.GeneralsRequestNavigations).WithOne().HasForeignKey<GeneralsRequest>(p => p.MasterRequestCode);
                // EmployeeDelegationRequest keeps its own DelegationId key, so MasterRequestCode
                // is an ordinary foreign key here. As a one-to-one relation, EF Core still allows
                // only one delegation row per master through a unique index.
                e.HasOne(p => p.EmployeeDelegationRequestNavigations).WithOne().HasForeignKey<EmployeeDelegationRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.PermissionRequestNavigations).WithOne().HasForeignKey<PermissionRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.ResignationRequestNavigations).WithOne().HasForeignKey<ResignationRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.BackToWorkRequestNavigations).WithOne().HasForeignKey<BackToWorkRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.ChangeEmployeeDataRequestNavigations).WithOne().HasForeignKey<ChangeEmployeeDataRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.IntroductionletterRequestNavigations).WithOne().HasForeignKey<IntroductionletterRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.PrintBusinessCardRequestNavigations).WithOne().HasForeignKey<PrintBusinessCardRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.MaintenancesRequestNavigations).WithOne().HasForeignKey<MaintenancesRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.VehiclesRequestNavigations).WithOne().HasForeignKey<VehiclesRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.TaskForceRequestNavigations).WithOne().HasForeignKey<TaskForceRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.CombinedVacationRequestNavigations).WithOne().HasForeignKey<CombinedVacationRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.LoanRequestNavigations).WithOne().HasForeignKey<LoanRequest>(p => p.MasterRequestCode);
                // Bonuses are one-to-many: a master can hold several bonus rows that share its
                // MasterRequestCode, so a bonus row needs a key other than that column.
                e.HasMany(p => p.BonusesRequestNavigations).WithOne().HasForeignKey(p => p.MasterRequestCode);
                e.HasOne(p => p.SocialCareRequestNavigations).WithOne().HasForeignKey<SocialCareRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.NewEmployeesRequestNavigations).WithOne().HasForeignKey<NewEmployeesRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.NewJobRequestNavigations).WithOne().HasForeignKey<NewJobRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.RenewContractRequestNavigations).WithOne().HasForeignKey<RenewContractRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.TransferRequestNavigations).WithOne().HasForeignKey<TransferRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.MedicalInquiryRequestNavigations).WithOne().HasForeignKey<MedicalInquiryRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.MedicalInsuranceRequestNavigations).WithOne().HasForeignKey<MedicalInsuranceRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.ResidenceRequestNavigations).WithOne().HasForeignKey<ResidenceRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.AirTicketRequestNavigations).WithOne().HasForeignKey<AirTicketRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.OverTimeRequestNavigations).WithOne().HasForeignKey<OverTimeRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.PenaltyRequestNavigations).WithOne().HasForeignKey<PenaltyRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.PromotionRequestNavigations).WithOne().HasForeignKey<PromotionRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.FingerAreaEmployeeRequestNavigations).WithOne().HasForeignKey<FingerAreaEmployeeRequest>(p => p.MasterRequestCode);
                // Financial payment rows and HR payment details are also one-to-many per master,
                // like bonuses.
                e.HasMany(p => p.FinancialPaymentRequestNavigations).WithOne().HasForeignKey(p => p.MasterRequestCode);
                e.HasMany(p => p.FinancialPaymentHrRequestDetailNavigations).WithOne().HasForeignKey(p => p.MasterRequestCode);
                e.HasOne(p => p.FingerPrintRequestNavigations).WithOne().HasForeignKey<FingerPrintRequest>(p => p.MasterRequestCode);
                e.HasOne(p => p.ChangeDayoffRequestNavigations).WithOne().HasForeignKey<ChangeDayoffRequest>(p => p.MasterRequestCode);
                // The compensation detail also owns its final signatures, configured further down.
                e.HasOne(p => p.CompensationRequestForADayOfRestNavigations).WithOne().HasForeignKey<CompensationRequestForADayOfRest>(p => p.MasterRequestCode);
            });
            // Signature rows key on SignatureCode; their link to the master is set in the
            // WfMasterRequest block above.
            modelBuilder.Entity<WfMasterRequestsSignature>().HasKey(p => p.SignatureCode);
            // The general request detail uses the master's code as its key and points to its
            // general request type through GeneralRequestTypeCode.
            modelBuilder.Entity<GeneralsRequest>(e =>
            {
                e.HasKey(p => p.MasterRequestCode);
                e.HasOne(p => p.GeneralRequestTypeCodeNavigation).WithMany().HasForeignKey(p => p.GeneralRequestTypeCode);
            });
            modelBuilder.Entity<EmployeeDelegationRequest>().HasKey(p => p.DelegationId);
            // Keys that repeat MasterRequestCode make each detail's key equal its master's key,
            // which the one-to-one relations above rely on.
            modelBuilder.Entity<PermissionRequest>().HasKey(p => p.MasterRequestCode);
            modelBuilder.Entity<CircularsDecision>().HasKey(p => p.CircularsDecisionCode);
            // Year and Month together form the key, so each month of each year has at most one
            // closing row.
            modelBuilder.Entity<PayrollClosing>().HasKey(p => new { p.Year, p.Month });
            // At most one read mark per circular decision and user; a second mark for the same
            // pair is rejected by the key.
            modelBuilder.Entity<CircularsDecisionRead>().HasKey(p => new { p.CircularsDecisionCode, p.UserCode });
            // Resignation detail shares the master's code and points to its reason through
            // ResignationReasonId.
            modelBuilder.Entity<ResignationRequest>(e =>
            {
                e.HasKey(p => p.MasterRequestCode);
                e.HasOne(p => p.ResignationReasonNavigation).WithMany().HasForeignKey(p => p.ResignationReasonId);
            });
            modelBuilder.Entity<BackToWorkRequest>().HasKey(p => p.MasterRequestCode);
            modelBuilder.Entity<ChangeEmployeeDataRequest>().HasKey(p => p.MasterRequestCode);
            // Per-employee request data: one row per EmployeeCode, with its HR status linked
            // through HRStatusId.
            modelBuilder.Entity<EmployeeRequestData>(e =>
            {
                e.HasKey(p => p.EmployeeCode);
                e.HasOne(p => p.HRStatusNavigation).WithMany().HasForeignKey(p => p.HRStatusId);
            });
            // Vacation balance per employee per year: EmployeeCode and Year together are the key.
            modelBuilder.Entity<EmployeeVacationBalance>().HasKey(p => new { p.EmployeeCode, p.Year });
            modelBuilder.Entity<IntroductionletterRequest>().HasKey(p => p.MasterRequestCode);
            modelBuilder.Entity<PrintBusinessCardRequest>().HasKey(p => p.MasterRequestCode);
            modelBuilder.Entity<MaintenancesRequest>().HasKey(p => p.MasterRequestCode);
            modelBuilder.Entity<VehiclesRequest>().HasKey(p => p.MasterRequestCode);
            // Task force employees are a collection whose MasterRequestCode points at the task
            // force request. That request is itself keyed by the master's code, so each employee
            // row ties back to one master request.
            modelBuilder.Entity<TaskForceRequest>(e =>
            {
                e.HasKey(p => p.MasterRequestCode);
                e.HasMany(p => p.Employees).WithOne().HasForeignKey(p => p.MasterRequestCode);
            });
            // Combined vacation details follow the same pattern, one request to many detail rows
            // by MasterRequestCode.
            modelBuilder.Entity<CombinedVacationRequest>(e =>
            {
                e.HasKey(p => p.MasterRequestCode);
                e.HasMany(p => p.CombinedVacationsRequestDetails).WithOne().HasForeignKey(p => p.MasterRequestCode);
            });
            // Detail rows need DetailId as their key because many of them share one
            // MasterRequestCode.
            modelBuilder.Entity<CombinedVacationsRequestDetail>().HasKey(p => p.DetailId);
            // EmployeeCode is the whole key, so there is at most one ClientBranchEmployee row per
            // employee.
            modelBuilder.Entity<ClientBranchEmployee>().HasKey(p => p.EmployeeCode);
            modelBuilder.Entity<LoanRequest>().HasKey(p => p.MasterRequestCode);
            // At most one salary row per employee.
            modelBuilder.Entity<EmployeeSalary>().HasKey(p => p.EmployeeCode);
            modelBuilder.Entity<SocialCareRequest>().HasKey(p => p.MasterRequestCode);
            // One row per user and section pair.
            modelBuilder.Entity<UserSectionPrivilege>().HasKey(p => new { p.UserCode, p.SectionCode });
            modelBuilder.Entity<NewEmployeesRequest>().HasKey(p => p.MasterRequestCode);
            modelBuilder.Entity<NewJobRequest>().HasKey(p => p.MasterRequestCode);
            modelBuilder.Entity<RenewContractRequest>().HasKey(p => p.MasterRequestCode);
            modelBuilder.Entity<TransferRequest>().HasKey(p => p.MasterRequestCode);
            modelBuilder.Entity<MedicalInquiryRequest>().HasKey(p => p.MasterRequestCode);
            modelBuilder.Entity<MedicalInsuranceRequest>().HasKey(p => p.MasterRequestCode);
            modelBuilder.Entity<ResidenceRequest>().HasKey(p => p.MasterRequestCode);
            // At most one residence row per employee.
            modelBuilder.Entity<EmployeeResidence>().HasKey(p => p.EmployeeCode);
            // Offers point at the air ticket request through AirTicketRequestCode. Because that
            // request's key is MasterRequestCode, the column holds a master request code.
            modelBuilder.Entity<AirTicketRequest>(e =>
            {
                e.HasKey(p => p.MasterRequestCode);
                e.HasMany(p => p.AirTicketOffers).WithOne().HasForeignKey(p => p.AirTicketRequestCode);
            });
            // Offers need their own key, since one request can have several offers.
            modelBuilder.Entity<AirTicketOffer>().HasKey(p => p.AirTicketOfferCode);
            modelBuilder.Entity<FingerPrintRequest>().HasKey(p => p.MasterRequestCode);
            modelBuilder.Entity<ChangeDayoffRequest>().HasKey(p => p.MasterRequestCode);
            // These final signatures are separate from WfMasterRequestsSignatures. They hang off
            // the compensation detail by MasterRequestCode and key on their own SignatureCode.
            modelBuilder.Entity<CompensationRequestForADayOfRest>(e =>
            {
                e.HasKey(p => p.MasterRequestCode);
                e.HasMany(p => p.FinalSignatures).WithOne().HasForeignKey(p => p.MasterRequestCode);
            });
            modelBuilder.Entity<CompensationRequestFinalSignature>().HasKey(p => p.SignatureCode);
            // Same layout for overtime requests and their final signatures.
            modelBuilder.Entity<OverTimeRequest>(e =>
            {
                e.HasKey(p => p.MasterRequestCode);
                e.HasMany(p => p.FinalSignatures).WithOne().HasForeignKey(p => p.MasterRequestCode);
            });
            modelBuilder.Entity<OverTimeRequestFinalSignature>().HasKey(p => p.SignatureCode);
            // Seed ids come from the OvertimeTypeCodes constants, so code that compares against
            // those constants matches the stored rows. Changing a constant changes the seed that
            // the next migration applies.
            modelBuilder.Entity<OvertimeType>().HasData(
                new OvertimeType { Id = OvertimeTypeCodes.Workday, Name = "Workday" },
                new OvertimeType { Id = OvertimeTypeCodes.RestDay, Name = "Rest day" },
                new OvertimeType { Id = OvertimeTypeCodes.Holiday, Name = "Holiday" });
            modelBuilder.Entity<PenaltyRequest>().HasKey(p => p.MasterRequestCode);
            // The promotion detail shares the master's code and points to the Position named by
            // NewPositionCode, which has no collection back.
            modelBuilder.Entity<PromotionRequest>(e =>
            {
                e.HasKey(p => p.MasterRequestCode);
                e.HasOne(p => p.NewPositionNavigation).WithMany().HasForeignKey(p => p.NewPositionCode);
            });
            modelBuilder.Entity<FingerAreaEmployeeRequest>().HasKey(p => p.MasterRequestCode);
            // HasOne<Employee>() with no navigation sets only a foreign key from EmployeeCode to
            // Employee. A non-null EmployeeCode must match an existing employee, but neither side
            // exposes a property for the link.
            modelBuilder.Entity<FinancialPaymentHrRequestDetail>().HasOne<Employee>().WithMany().HasForeignKey(p => p.EmployeeCode);
            // At most one foundation row per employee.
            modelBuilder.Entity<EmployeeFoundation>().HasKey(p => p.EmployeeCode);
            // Check-point logs key on FingerAreaLogId and link to the employee through
            // EmployeeCode.
            modelBuilder.Entity<FingerAreaCheckPointLog>(e =>
            {
                e.HasKey(p => p.FingerAreaLogId);
                e.HasOne(p => p.EmployeeCodeNavigation).WithMany().HasForeignKey(p => p.EmployeeCode);
            });
            // A foreign key with no navigation, from a unit's FingerAreaProjectsCode to its
            // project.
            modelBuilder.Entity<FingerAreaUnit>().HasOne<FingerAreaProject>().WithMany().HasForeignKey(p => p.FingerAreaProjectsCode);
            // Project log-ins point to both their project and their unit, through
            // FingerAreaProjectsCode and FingerAreaUnitCode.
            modelBuilder.Entity<FingerAreaLogInProject>(e =>
            {
                e.HasOne(p => p.FingerAreaProjectNavigation).WithMany().HasForeignKey(p => p.FingerAreaProjectsCode);
                e.HasOne(p => p.FingerAreaUnitNavigation).WithMany().HasForeignKey(p => p.FingerAreaUnitCode);
            });
            // Follow vacation and resignation rows key on FollowRequestCode, the same column that
            // links each to its FollowRequest below, so each one extends exactly one follow
            // request.
            modelBuilder.Entity<FollowVacationRequest>().HasKey(p => p.FollowRequestCode);
            modelBuilder.Entity<FollowResignationRequest>().HasKey(p => p.FollowRequestCode);
            // A follow request keys on FollowRequestCode, links to a request type through
            // RequestTypeCode, and has at most one vacation extension and one resignation
            // extension.
            modelBuilder.Entity<FollowRequest>(e =>
            {
                e.HasKey(p => p.FollowRequestCode);
                e.HasOne(p => p.RequestTypeNavigation).WithMany().HasForeignKey(p => p.RequestTypeCode);
                e.HasOne(p => p.FollowVacationRequests).WithOne().HasForeignKey<FollowVacationRequest>(p => p.FollowRequestCode);
                e.HasOne(p => p.FollowResignationRequests).WithOne().HasForeignKey<FollowResignationRequest>(p => p.FollowRequestCode);
            });
        }
    }
}
