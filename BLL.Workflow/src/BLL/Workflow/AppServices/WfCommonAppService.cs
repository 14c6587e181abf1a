/*
 * Answers the lookups and form defaults the request screens load, holding no state beyond the
 * inherited unit of work and mapper. Each form method starts from AllCommon, which seeds the DTO
 * with the employee linked to the user, then fills that form's lists; GetRequestsAllCommon picks
 * one of these by request type code. Employee lists are scoped by the user's section privileges
 * through EmployeesOf, and payroll years and months come from PayrollClosing rows. Attachments are
 * read from disk under AppConfiguration.ErpPhysicalPath and returned as base64. Budget, salary
 * band and penalty checks delegate to PositionBudgets and PenaltyRequestAppService.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.General;
using DAL.Workflow.Models;
using SharedKernel.Global;
using SST.ExtensionMethods;
using System;
using System.Globalization;
using System.IO;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.Entities.RecruitRequests;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using BLL.Workflow.AppServices.AdministrativeRequests;
using BLL.Workflow.AppServices.FinancialRequests;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;

namespace BLL.Workflow.AppServices
{
    public class WfCommonAppService : WorkflowAppService, IWfCommonAppService
    {
        public WfCommonAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        /// <summary>
        /// Returns the whole email notification log in LogCode order, with no paging or filter.
        /// </summary>
        public List<EmailNotificationLogDto> GetEmailNotificationLog()
            => Mapper.Map<List<EmailNotificationLogDto>>(UnitOfWork.Query<EmailNotificationLog>().OrderBy(p => p.LogCode).ToList());

        /// <summary>A form's defaults for the user: the user's own employee, who files for himself unless he changes it.</summary>
        private T AllCommon<T>(int userCode) where T : RequestsAllCommonDto, new()
            => UnitOfWork.Query<Employee>().Where(p => p.UserCode == userCode)
                .Select(p => new T { EmployeeCode = p.EmployeeCode, EmployeeName = p.EmployeeName }).FirstOrDefault() ?? new T();

        /// <summary>A form's defaults for the user with the form's lists filled in.</summary>
        private T AllCommon<T>(int userCode, Action<T> fillLists) where T : RequestsAllCommonDto, new()
        {
            // The defaults are read before fillLists runs, so a callback can use
            // common.EmployeeCode, as the resignation and change-data forms do. When the user has
            // no employee, the DTO starts empty and the callbacks see employee code 0.
            var common = AllCommon<T>(userCode);
            fillLists(common);
            return common;
        }

        /// <summary>The employee with that code, or when the code is 0 the employee the user signs in as.</summary>
        public EmployeeInfo GetEmployeeInfo(int employeeCode, int userCode)
            => UnitOfWork.Query<Employee>()
                .Where(p => employeeCode == 0 ? p.UserCode == userCode : p.EmployeeCode == employeeCode)
                .Select(p => new EmployeeInfo
                {
                    EmployeeCode = p.EmployeeCode, EmployeeName = p.EmployeeName, UserCode = p.UserCode, Email = p.Email,
                    SectionCode = p.SectionCode, SectionName = p.SectionCodeNavigation.SectionName,
                    PositionCode = p.PositionCode, PositionName = p.PositionCodeNavigation.PositionName,
                    LocationCode = p.LocationCode, LocationName = p.LocationCodeNavigation.LocationName
                }).FirstOrDefault();

        /// <summary>
        /// Passing 0 switches GetEmployeeInfo to matching on the user, so the profile is the
        /// signed-in user's own employee, or null when there is none. For the same reason, an
        /// employee whose code is 0 cannot be fetched by code.
        /// </summary>
        public EmployeeInfo GetAllCommonProfile(int userCode) => GetEmployeeInfo(0, userCode);

        /// <summary>The employees, or the one with the code when one is given.</summary>
        public List<EmployeeLookupDto> GetEmployees(int employeeCode)
            => EmployeeLookups(UnitOfWork.Query<Employee>().WhereIf(employeeCode != 0, p => p.EmployeeCode == employeeCode).OrderBy(p => p.EmployeeCode));

        /// <summary>The years the payroll has periods in.</summary>
        public List<LookupDto> GetYears()
            => UnitOfWork.Query<PayrollClosing>().Select(p => p.Year).Distinct().OrderBy(p => p).ToList().Select(Year).ToList();

        /// <summary>Last year, this year and next year.</summary>
        public List<LookupDto> GetDefaultYears() => Enumerable.Range(DateTime.Today.Year - 1, 3).Select(Year).ToList();

        /// <summary>
        /// Month names come from the invariant culture, so they are English whatever the server
        /// culture. Id runs from 1 to 12 and is the month number that GetMonthsAfterClosingMonth
        /// compares.
        /// </summary>
        public List<LookupDto> GetMonths()
            => Enumerable.Range(1, 12).Select(p => new LookupDto { Id = p, Name = CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(p) }).ToList();

        /// <summary>The months still open after the last closed payroll month.</summary>
        public List<LookupDto> GetMonthsAfterClosingMonth() => GetMonths().Where(p => p.Id > GetClosingMonth()).ToList();

        /// <summary>
        /// Both the closing year and month come from the latest closing row by year then month,
        /// queried again on each call; with no closing row both are 0.
        /// </summary>
        public int GetClosingYear() => LastClosing()?.Year ?? 0;

        /// <summary>
        /// GetMonthsAfterClosingMonth compares this month alone against the month ids, without the
        /// year. A closing month of 11 leaves only December, and no closing at all leaves all
        /// twelve months.
        /// </summary>
        public int GetClosingMonth() => LastClosing()?.Month ?? 0;

        /// <summary>
        /// All request types in code order, mapped to WfRequestTypeModel.
        /// </summary>
        public List<WfRequestTypeModel> GetRequestTypes()
            => Mapper.Map<List<WfRequestTypeModel>>(UnitOfWork.Query<WfRequestType>().OrderBy(p => p.RequestTypeCode).ToList());

        /// <summary>The menu codes the signed-in user holds.</summary>
        public List<int> GetWorkFlowPrivilage()
            => UnitOfWork.Query<UserPrivilege>().Where(p => p.UserCode == ConnectionManager.ActionBy).Select(p => p.MenuCode).OrderBy(p => p).ToList();

        /// <summary>
        /// The waiting count builds a search model with only the user set, so no request type
        /// filter is applied and every type counts. The unread count uses the same rule as the
        /// unread notification list (published, and no read row for the user) but is counted in the
        /// database. When countCircularsDecisions is false it is 0 and that query is skipped.
        /// </summary>
        public WorkFlowNotificationDto GetWorkFlowNotifications(int userCode, bool countCircularsDecisions)
            => new WorkFlowNotificationDto
            {
                WaitingSignatures = UnitOfWork.MasterRequests.GetWaitingForSigner(new RequestSearchModel { SrchUserId = userCode }).Count(),
                UnreadCircularsDecisions = countCircularsDecisions
                    ? UnitOfWork.Query<CircularsDecision>().Count(p => p.PublishDate <= DateTime.Now
                        && !UnitOfWork.Query<CircularsDecisionRead>().Any(r => r.CircularsDecisionCode == p.CircularsDecisionCode && r.UserCode == userCode))
                    : 0
            };

        public List<LabelsNameDto> GetLabelsName() => Lookup<LabelsName, LabelsNameDto>();

        /// <summary>The form defaults of a request type; a type without a form of its own gets the caller's employee.</summary>
        public RequestsAllCommonDto GetRequestsAllCommon(int userCode, DateTime currentDateTime, int requestType)
        {
            // The map is rebuilt on each call, but its lambdas are deferred, so only the chosen
            // form's queries run. Entries are set through the indexer, so if two RequestTypes
            // constants shared a value, the later entry would replace the earlier one instead of
            // throwing. currentDateTime reaches only the resignation and air ticket forms. The
            // transfer form gets employee code 0, so it falls back to the user's own employee.
            var forms = new Dictionary<int, Func<RequestsAllCommonDto>>
            {
                [RequestTypes.GeneralRequest] = () => GetAllCommonGeneralRequest(userCode),
                [RequestTypes.PermissionRequest] = () => GetAllCommonPermissionRequest(userCode),
                [RequestTypes.FingerPrintRequest] = () => GetAllCommonFingerPrintRequest(userCode),
                [RequestTypes.OverTimeRequest] = () => GetAllCommonOverTimeRequest(userCode),
                [RequestTypes.PenaltyRequest] = () => GetAllCommonPenaltyRequest(userCode),
                [RequestTypes.PromotionRequest] = () => GetAllPromotionRequestAllCommon(userCode),
                [RequestTypes.ResignationRequest] = () => GetAllCommonResignationRequest(userCode, currentDateTime),
                [RequestTypes.LoanRequest] = () => GetAllCommonLoanRequest(userCode),
                [RequestTypes.BonusesRequest] = () => GetAllCommonBonusesRequest(userCode),
                [RequestTypes.AirTicketRequest] = () => GetAllCommonAirTicketRequest(userCode, currentDateTime),
                [RequestTypes.VacationRequest] = () => GetAllCommonCombinedVacationRequest(userCode),
                [RequestTypes.IntroductionLetterRequest] = () => GetAllIntroductionLetterRequestAllCommon(userCode),
                [RequestTypes.MedicalInsuranceRequest] = () => GetAllCommonMedicalInsuranceRequest(userCode),
                [RequestTypes.PrintBusinessCardRequest] = () => GetAllCardRequestAllCommon(userCode),
                [RequestTypes.ResidenceRequest] = () => GetAllCommonResidenceRequest(userCode),
                [RequestTypes.VehicleRequest] = () => GetAllVehicleRequestAllCommon(userCode),
                [RequestTypes.NewJobRequest] = () => GetAllCommonNewJobRequest(userCode),
                [RequestTypes.NewEmployeesRequest] = () => GetAllNewEmployeesRequest(userCode),
                [RequestTypes.RenewContractRequest] = () => GetAllCommonRenewContractRequest(userCode),
                [RequestTypes.CompensationDayOfRestRequest] = () => GetAllCommonCompensationRequestForADayOfRest(userCode),
                [RequestTypes.FinancialPaymentRequest] = () => GetAllCommonFinancialPaymentRequest(userCode),
                [RequestTypes.FinancialPaymentHrRequest] = () => GetAllCommonFinancialPaymentHrRequest(userCode),
                [RequestTypes.SocialCareRequest] = () => GetAllCommonSocialCareRequest(userCode),
                [RequestTypes.ChangeEmployeeDataRequest] = () => GetAllCommonChangeEmployeeDataRequest(userCode),
                [RequestTypes.TransferRequest] = () => GetAllTransferRequestAllCommon(0, userCode)
            };
            // A type with no entry still gets a base RequestsAllCommonDto with the user's employee
            // code and name, or an empty one when the user has no employee.
            return forms.TryGetValue(requestType, out var form) ? form() : AllCommon<RequestsAllCommonDto>(userCode);
        }

        /// <summary>The employees of the sections the user's privileges cover, or every employee when the user has no section restriction.</summary>
        public List<EmployeeLookupDto> GetEmployeesByUserPrivilegeOrFullOption(int userCode)
            => EmployeeLookups(EmployeesOf(userCode));

        /// <summary>The employees the user may see who have left.</summary>
        public List<EmployeeDto> GetEmployeesNotActive(int userCode)
            => EmployeesOf(userCode).Where(p => p.EndOfServiceDate != null)
                .Select(p => new EmployeeDto { EmployeeCode = p.EmployeeCode, EmployeeName = p.EmployeeName, EndOfServiceDate = p.EndOfServiceDate }).ToList();

        /// <summary>
        /// Bundles the privilege-scoped employees with the three default years and the twelve
        /// months for list screens.
        /// </summary>
        public ListCommonDto ListCommon(int userCode)
            => new ListCommonDto { Employees = GetEmployeesByUserPrivilegeOrFullOption(userCode), Years = GetDefaultYears(), Months = GetMonths() };

        /// <summary>
        /// Projects only code and name inside the query and runs it at once.
        /// </summary>
        private static List<EmployeeLookupDto> EmployeeLookups(IQueryable<Employee> employees)
            => employees.Select(p => new EmployeeLookupDto { EmployeeCode = p.EmployeeCode, EmployeeName = p.EmployeeName }).ToList();

        private IQueryable<Employee> EmployeesOf(int userCode)
        {
            // The codes remain an unexecuted subquery that the employee query below embeds. They
            // are cast to int? so that Contains accepts the employee's SectionCode.
            var sections = UnitOfWork.Query<UserSectionPrivilege>().Where(p => p.UserCode == userCode).Select(p => (int?)p.SectionCode);
            // A user with no section rows sees every employee. A user with sections 4 and 9 sees
            // only employees whose SectionCode is 4 or 9, ordered by employee code.
            return UnitOfWork.Query<Employee>().Where(p => !sections.Any() || sections.Contains(p.SectionCode)).OrderBy(p => p.EmployeeCode);
        }

        /// <summary>A file attached to a request (at a signature step, or 0 for the request itself), as base64.</summary>
        public Task<string> GetRequstFile(double requstCode, string fileName, int requestTypeCode, int stepNumber)
            => Task.FromResult(ReadFile("Requests", requestTypeCode.ToString(), requstCode.ToString(CultureInfo.InvariantCulture), stepNumber.ToString(), fileName));

        /// <summary>A file attached to a record of a menu, as base64.</summary>
        public string GetAttachmentFile(int fileCode, string fileName, int systemMenuCode)
            => ReadFile("Attachments", systemMenuCode.ToString(), fileCode.ToString(), fileName);

        private static string ReadFile(params string[] path)
        {
            // The root is prepended to the segments. A request file resolves to root, Requests,
            // type code, request code, step number and file name; an attachment resolves to root,
            // Attachments, menu code, file code and file name. The request code is a double
            // formatted with the invariant culture, so 15 becomes "15" and a decimal part is
            // written with a point.
            var file = Path.Combine(new[] { AppConfiguration.ErpPhysicalPath }.Concat(path).ToArray());
            // A missing file surfaces as a BusinessException rather than a file-system exception.
            if (!File.Exists(file))
                throw new BusinessException("The file was not found.");
            // The whole file is read into memory and returned as one base64 string, so the
            // response grows with the file.
            return Convert.ToBase64String(File.ReadAllBytes(file));
        }

        /// <summary>
        /// The latest payroll closing by year, then by month within that year; null when none
        /// exist.
        /// </summary>
        private PayrollClosing LastClosing()
            => UnitOfWork.Query<PayrollClosing>().OrderByDescending(p => p.Year).ThenByDescending(p => p.Month).FirstOrDefault();

        /// <summary>
        /// A year as a lookup whose Id and Name both carry the year number.
        /// </summary>
        private static LookupDto Year(int year) => new LookupDto { Id = year, Name = year.ToString() };

        public PermissionRequestAllCommonDto GetAllCommonPermissionRequest(int userCode)
            => AllCommon<PermissionRequestAllCommonDto>(userCode, common =>
            {
                common.TimePermissionsKinds = GetTimePermissionsKind();
                common.TimePermissionsTypes = GetTimePermissionsType();
                common.InsteadOFTimeSigns = GetInsteadTimeSign();
                common.PartShifts = GetPartShift();
            });

        public List<TimePermissionsKindDto> GetTimePermissionsKind() => Lookup<TimePermissionsKind, TimePermissionsKindDto>();

        public List<TimePermissionsTypeDto> GetTimePermissionsType() => Lookup<TimePermissionsType, TimePermissionsTypeDto>();

        public List<InsteadOFTimeSignDto> GetInsteadTimeSign() => Lookup<InsteadOFTimeSign, InsteadOFTimeSignDto>();

        public List<PartShiftDto> GetPartShift() => Lookup<PartShift, PartShiftDto>();

        /// <summary>
        /// The balance is worked out for the default employee as of requestDate; with no employee,
        /// it is asked for employee 0.
        /// </summary>
        public ResignationRequestAllCommonDto GetAllCommonResignationRequest(int userCode, DateTime requestDate)
            => AllCommon<ResignationRequestAllCommonDto>(userCode, common =>
            {
                common.ResignationReasons = Lookup<ResignationReason, ResignationReasonDto>();
                common.VacationBalance = GetEmployeeVacationBalanceForResignation(common.EmployeeCode, requestDate);
            });

        /// <summary>The vacation days the employee has on the date: the year's opening balance and the part of the yearly entitlement earned by then, less the days taken.</summary>
        public decimal GetEmployeeVacationBalanceForResignation(int employeeCode, DateTime requestDate)
        {
            // Only the balance row for the request date's year counts; without one, the balance is
            // 0 rather than an error.
            var balance = UnitOfWork.Query<EmployeeVacationBalance>().FirstOrDefault(p => p.EmployeeCode == employeeCode && p.Year == requestDate.Year);
            if (balance == null)
                return 0;
            // The entitlement accrues by day of year over the year's length, multiplied before
            // dividing. An entitlement of 30 on day 73 of a 365-day year earns 30 × 73 / 365 = 6.
            var earned = balance.YearlyEntitlement * requestDate.DayOfYear / (DateTime.IsLeapYear(requestDate.Year) ? 366 : 365);
            // With an opening balance of 5 and 10 days taken, that gives 5 + 6 − 10 = 1. The
            // result is rounded to two places and turns negative when the days taken exceed the
            // rest.
            return Math.Round(balance.OpeningBalance + earned - balance.TakenDays, 2);
        }

        public ChangeEmployeeDataRequestAllCommonDto GetAllCommonChangeEmployeeDataRequest(int userCode)
            => AllCommon<ChangeEmployeeDataRequestAllCommonDto>(userCode, common =>
            {
                // The old data is read for the default employee, so the form can show the current
                // values next to the requested change.
                common.EmployeeOldData = GetEmployeeOldData(common.EmployeeCode);
                common.HRStatuses = GetHRStatus();
            });

        /// <summary>
        /// The group join with DefaultIfEmpty is a left join, so an employee with no
        /// EmployeeRequestData row still yields a result; the method returns null only when no
        /// employee has the code.
        /// </summary>
        public EmployeeRequestDataDto GetEmployeeOldData(int employeeCode)
            => (from employee in UnitOfWork.Query<Employee>()
                join row in UnitOfWork.Query<EmployeeRequestData>() on employee.EmployeeCode equals row.EmployeeCode into rows
                from data in rows.DefaultIfEmpty()
                where employee.EmployeeCode == employeeCode
                select new EmployeeRequestDataDto
                {
                    // ChildrenCount is the one field with an explicit null check, and is set to 0
                    // when the employee has no data row.
                    EmployeeCode = employee.EmployeeCode,
                    EmployeeName = employee.EmployeeName,
                    MobileNumber = data.MobileNumber,
                    Address = data.Address,
                    HRStatusId = data.HRStatusId,
                    HRStatusName = data.HRStatusNavigation.Name,
                    ChildrenCount = data == null ? 0 : data.ChildrenCount
                }).FirstOrDefault();

        public List<HRStatusDto> GetHRStatus() => Lookup<HRStatus, HRStatusDto>();

        public IntroductionLetterRequestAllCommonDto GetAllIntroductionLetterRequestAllCommon(int userCode) => AllCommon<IntroductionLetterRequestAllCommonDto>(userCode);

        public List<MaintenanceTypeDto> GetMaintenanceType() => Lookup<MaintenanceType, MaintenanceTypeDto>();

        public CardRequestAllCommonDto GetAllCardRequestAllCommon(int userCode)
            => AllCommon<CardRequestAllCommonDto>(userCode, p => p.CardNos = Lookup<CardNo, CardNoDto>());

        public VehicleRequestAllCommonDto GetAllVehicleRequestAllCommon(int userCode) => AllCommon<VehicleRequestAllCommonDto>(userCode);

        public GeneralRequestAllCommonDto GetAllCommonGeneralRequest(int userCode)
            => AllCommon<GeneralRequestAllCommonDto>(userCode, p => p.GeneralTypes = GetGeneralType());

        /// <summary>
        /// General request types are projected by hand to Id and Name in code order, rather than
        /// mapped through AutoMapper.
        /// </summary>
        public List<GeneralTypeDto> GetGeneralType()
            => UnitOfWork.Query<GeneralRequestType>().OrderBy(p => p.GeneralRequestTypeCode)
                .Select(p => new GeneralTypeDto { Id = p.GeneralRequestTypeCode, Name = p.GeneralRequestTypeName }).ToList();

        public CombinedVacationRequestAllCommonDto GetAllCommonCombinedVacationRequest(int userCode)
            => AllCommon<CombinedVacationRequestAllCommonDto>(userCode, common =>
            {
                common.VacationTypes = GetVacationType();
                // The (byte?) cast binds the location overload, so the default replacements are
                // the other employees at the employee's own location.
                common.EmployeesReplacement = GetEmployeesReplacement(common.EmployeeCode, (byte?)null);
            });

        /// <summary>
        /// The always-true filter lists every vacation type through LookupWhere, in Id order.
        /// </summary>
        public List<VacationTypeDto> GetVacationType() => LookupWhere<VacationType, VacationTypeDto>(p => true);

        public List<VacationTypeDto> GetVacationTypesByTime() => LookupWhere<VacationType, VacationTypeDto>(p => p.IsByTime);

        /// <summary>
        /// Null when no vacation type has the id.
        /// </summary>
        public VacationTypeDto GetVacationTypeInfo(int id) => LookupWhere<VacationType, VacationTypeDto>(p => p.Id == id).FirstOrDefault();

        /// <summary>The employee of the chosen replacement code, unless that is the employee himself.</summary>
        public List<EmployeeReplacementDto> GetEmployeesReplacement(int? employeeCode, int replacementEmployeeCode)
            => Replacements(employeeCode, p => p.EmployeeCode == replacementEmployeeCode);

        /// <summary>The employees at the location (the employee's own when none is given) other than the employee.</summary>
        public List<EmployeeReplacementDto> GetEmployeesReplacement(int? employeeCode, byte? locationCode)
        {
            // A given location is used as is. Otherwise the employee's own location is read, and
            // an unknown employee yields the default value of LocationCode.
            var location = locationCode ?? UnitOfWork.Query<Employee>().Where(p => p.EmployeeCode == employeeCode).Select(p => p.LocationCode).FirstOrDefault();
            return Replacements(employeeCode, p => p.LocationCode == location);
        }

        /// <summary>
        /// Both the filter and the self-exclusion run in the database; a null employeeCode excludes
        /// no one.
        /// </summary>
        private List<EmployeeReplacementDto> Replacements(int? employeeCode, Expression<Func<Employee, bool>> filter)
            => UnitOfWork.Query<Employee>().Where(filter).Where(p => p.EmployeeCode != employeeCode).OrderBy(p => p.EmployeeCode)
                .Select(p => new EmployeeReplacementDto { Id = p.EmployeeCode, Name = p.EmployeeName }).ToList();

        public List<MissionPlaceDto> GetMissionPlace() => LookupWhere<MissionPlace, MissionPlaceDto>(p => true);

        /// <summary>The mission places open to the level (position) of the employee.</summary>
        public List<MissionPlaceDto> GetMissionPlaceByLevel(int employeeCode)
        {
            // An unknown employee gives the default position value, so only places whose
            // PositionCode is null or equal to that default remain.
            var position = UnitOfWork.Query<Employee>().Where(p => p.EmployeeCode == employeeCode).Select(p => p.PositionCode).FirstOrDefault();
            return LookupWhere<MissionPlace, MissionPlaceDto>(p => p.PositionCode == null || p.PositionCode == position);
        }

        /// <summary>
        /// Shared by the filtered lookups: the filter runs in the query, rows come back in the
        /// Lookup base type's Id order, and AutoMapper maps the list.
        /// </summary>
        private List<TDto> LookupWhere<TEntity, TDto>(Expression<Func<TEntity, bool>> filter) where TEntity : Lookup
            => Mapper.Map<List<TDto>>(UnitOfWork.Query<TEntity>().Where(filter).OrderBy(p => p.Id).ToList());

        public LoanTypeWithCustomDetialsDto GetLoanTypeDetails(int loanTypeCode)
            => Mapper.Map<LoanTypeWithCustomDetialsDto>(UnitOfWork.Query<LoanType>().FirstOrDefault(p => p.Id == loanTypeCode));

        public LoanRequestAllCommonDto GetAllCommonLoanRequest(int userCode)
            => AllCommon<LoanRequestAllCommonDto>(userCode, p => p.LoanTypes = Lookup<LoanType, LoanTypeDto>());

        /// <summary>The employees who may stand guarantor for the employee: the others at the location (any location for 0).</summary>
        public List<EmployeeLookupDto> GetEmployeesGuarantor(int employeeCode, byte locationCode)
            => EmployeeLookups(UnitOfWork.Query<Employee>().Where(p => p.EmployeeCode != employeeCode && (locationCode == 0 || p.LocationCode == locationCode))
                .OrderBy(p => p.EmployeeCode));

        public BonusesRequestAllCommonDto GetAllCommonBonusesRequest(int userCode)
            => AllCommon<BonusesRequestAllCommonDto>(userCode, p => p.BonusTypes = Lookup<BonusType, BonusTypeDto>());

        public SocialCareRequestAllCommonDto GetAllCommonSocialCareRequest(int userCode)
            => AllCommon<SocialCareRequestAllCommonDto>(userCode, p => p.SocialCareTypes = Lookup<SocialCareType, SocialCareTypeDto>());

        /// <summary>
        /// The new-employees and new-job forms both add only the location list to the defaults.
        /// </summary>
        public NewEmployeesRequestAllCommonDto GetAllNewEmployeesRequest(int userCode)
            => AllCommon<NewEmployeesRequestAllCommonDto>(userCode, p => p.Locations = GetLocations());

        public NewJobRequestAllCommonDto GetAllCommonNewJobRequest(int userCode)
            => AllCommon<NewJobRequestAllCommonDto>(userCode, p => p.Locations = GetLocations());

        public RenewContractRequestAllCommonDto GetAllCommonRenewContractRequest(int userCode)
            => AllCommon<RenewContractRequestAllCommonDto>(userCode, p => p.RecommendationTypes = Lookup<RecommendationType, RecommendationTypeDto>());

        /// <summary>The transfer form for the employee, or for the user's own employee when none is given.</summary>
        public TransferRequestAllCommonDto GetAllTransferRequestAllCommon(int employeeCode, int userCode)
        {
            // A nonzero employee code selects that employee and 0 selects the user's own. With no
            // match, the DTO is created empty so that the locations below are still filled.
            var common = UnitOfWork.Query<Employee>().Where(p => employeeCode != 0 ? p.EmployeeCode == employeeCode : p.UserCode == userCode)
                .Select(p => new TransferRequestAllCommonDto
                {
                    EmployeeCode = p.EmployeeCode,
                    EmployeeName = p.EmployeeName,
                    SectionCode = p.SectionCode,
                    SectionName = p.SectionCodeNavigation.SectionName
                }).FirstOrDefault() ?? new TransferRequestAllCommonDto();
            common.Locations = GetLocations();
            return common;
        }

        /// <summary>
        /// Locations in code order, shared by the transfer, new-job and new-employees forms.
        /// </summary>
        public List<LocationDto> GetLocations() => Mapper.Map<List<LocationDto>>(UnitOfWork.Query<Location>().OrderBy(p => p.LocationCode).ToList());

        /// <summary>The sections at the location that the user's section privileges cover.</summary>
        public List<SectionDto> GetUserSectionsByLocation(int userCode, byte locationCode)
        {
            // Unlike EmployeesOf, a user with no privilege rows gets no sections here, not every
            // section.
            var covered = UnitOfWork.Query<UserSectionPrivilege>().Where(p => p.UserCode == userCode).Select(p => p.SectionCode);
            return Mapper.Map<List<SectionDto>>(UnitOfWork.Query<Section>()
                .Where(p => p.LocationCode == locationCode && covered.Contains(p.SectionCode)).OrderBy(p => p.SectionCode).ToList());
        }

        /// <summary>
        /// A section code that does not parse as an integer returns an empty list without querying.
        /// </summary>
        public List<PositionDto> GetPositionsBySection(string sectionCode)
            => int.TryParse(sectionCode, out var code)
                ? Mapper.Map<List<PositionDto>>(UnitOfWork.Query<Position>().Where(p => p.SectionCode == code).OrderBy(p => p.PositionCode).ToList())
                : new List<PositionDto>();

        public MedicalInsuranceRequestAllCommonDto GetAllCommonMedicalInsuranceRequest(int userCode)
            => AllCommon<MedicalInsuranceRequestAllCommonDto>(userCode, p => p.MedicalInsuranceRelations = Lookup<MedicalInsuranceRelation, MedicalInsuranceRelationDto>());

        /// <summary>The residence form with the permit the user's employee holds, if any.</summary>
        public ResidenceRequestAllCommonDto GetAllCommonResidenceRequest(int userCode)
        {
            // The residence lookup uses the default employee's code, which is 0 when the user has
            // no employee.
            var common = AllCommon<ResidenceRequestAllCommonDto>(userCode);
            var residence = UnitOfWork.Query<EmployeeResidence>().FirstOrDefault(p => p.EmployeeCode == common.EmployeeCode);
            // The first matching permit row is used; the number and expiry date stay null when
            // there is none.
            common.ResidenceNumber = residence?.ResidenceNumber;
            common.ResidenceExpiryDate = residence?.ExpiryDate;
            common.ResidenceTypes = Lookup<ResidenceType, ResidenceTypeDto>();
            common.TypeResidencyFees = Lookup<TypeResidencyFee, TypeResidencyFeeDto>();
            return common;
        }

        /// <summary>The air ticket form, dated the client's today.</summary>
        public AirTicketRequestAllCommonDto GetAllCommonAirTicketRequest(int userCode, DateTime currentDateTime)
            => AllCommon<AirTicketRequestAllCommonDto>(userCode, common =>
            {
                // The time part of the caller's date is dropped, so the form is dated by the
                // client's day rather than the server's.
                common.RequestDate = currentDateTime.Date;
                common.Airlines = GetAirline();
            });

        public List<AirlineDto> GetAirline() => Lookup<Airline, AirlineDto>();

        public OverTimeRequestAllCommonDto GetAllCommonOverTimeRequest(int userCode)
            => AllCommon<OverTimeRequestAllCommonDto>(userCode, common =>
            {
                common.CostCenters = GetCostCenter();
                common.OvertimeDependOnTypes = GetOvertimeDependOnType();
            });

        public List<OvertimeDependOnTypeDto> GetOvertimeDependOnType() => Lookup<OvertimeDependOnType, OvertimeDependOnTypeDto>();

        public List<CostCenterDto> GetCostCenter() => Lookup<CostCenter, CostCenterDto>();

        public PenaltyRequestAllCommonDto GetAllCommonPenaltyRequest(int userCode)
            => AllCommon<PenaltyRequestAllCommonDto>(userCode, p => p.PenaltyTypes = Lookup<PenaltyType, PenaltyTypeDto>());

        public List<PromotionReasonDto> GetPromotionResons() => Lookup<PromotionReason, PromotionReasonDto>();

        public PromotionRequestAllCommonDto GetAllPromotionRequestAllCommon(int userCode)
            => AllCommon<PromotionRequestAllCommonDto>(userCode, common =>
            {
                common.PromotionReasons = GetPromotionResons();
                // The promotion form also receives factor types and salary bands together in one
                // DTO.
                common.FactorTypeAndBandSalary = GetFactorTypeAndBandSalaryList();
            });

        /// <summary>The conditions of the position, else of the position the promotion request moves to.</summary>
        public List<PositionConditionDto> GetPromotionPositionCondition(string positionCode, int? promotionRequestCode)
        {
            // Each step falls through to the next when it yields null. First comes the parsed
            // position code, then the promotion request's new position, then a BusinessException.
            // The new position is cast to int? so that a missing request gives null instead of a
            // default code.
            var position = PositionBudgets.Code(positionCode, false)
                ?? UnitOfWork.Query<PromotionRequest>().Where(p => p.MasterRequestCode == promotionRequestCode).Select(p => (int?)p.NewPositionCode).FirstOrDefault()
                ?? throw new BusinessException("A position or a promotion request is required.");
            return PositionBudgets.Conditions(UnitOfWork, position);
        }

        /// <summary>The employee's approved penalties of the types that count against a promotion.</summary>
        public List<PenaltyRequestDto> GetPromotionPenalty(int employeeCode)
            => Mapper.Map<List<PenaltyRequestDto>>(PenaltyRequestAppService.ApprovedPenalties(UnitOfWork, employeeCode)
                .Where(p => p.PenaltyRequestNavigations.PenaltyTypeNavigation.AffectsPromotion).ToList());

        public PromotionEmpSalaryDetailsDto GetPromotionEmpSalaryDetails(int employeeCode, int? promotionRequestCode)
        {
            // An unknown employee ends in a BusinessException; a null or unmatched promotion code
            // leaves promotion null.
            var employee = UnitOfWork.Query<Employee>().FirstOrDefault(p => p.EmployeeCode == employeeCode) ?? throw new BusinessException("The employee was not found.");
            var promotion = UnitOfWork.Query<PromotionRequest>().FirstOrDefault(p => p.MasterRequestCode == promotionRequestCode);
            // The position shown is the promotion's new one when present, else the employee's
            // current one.
            var positionCode = promotion?.NewPositionCode ?? employee.PositionCode;
            // The band comes from the budget of that position in the employee's current section;
            // with no budget row, the band name and limits stay null.
            var band = UnitOfWork.Query<PositionBudget>().Where(p => p.PositionCode == positionCode && p.SectionCode == employee.SectionCode)
                .Select(p => p.BandSalaryNavigation).FirstOrDefault();
            var salary = PositionBudgets.SalaryOf(UnitOfWork, employeeCode);
            // The total is computed here from PositionBudgets.SalaryOf: a basic salary of 5000
            // with allowances of 1500 shows 6500. NewSalary is set only when a promotion exists.
            return new PromotionEmpSalaryDetailsDto
            {
                BasicSalary = salary.BasicSalary,
                Allowances = salary.Allowances,
                TotalSalary = salary.BasicSalary + salary.Allowances,
                PositionCode = positionCode,
                NewSalary = promotion?.NewSalary,
                BandSalaryName = band?.Name,
                MinSalary = band?.MinSalary,
                MaxSalary = band?.MaxSalary
            };
        }

        /// <summary>
        /// Factor types come through the Lookup helper; salary bands are mapped directly in Id
        /// order.
        /// </summary>
        public FactorTypeAndBandSalaryDto GetFactorTypeAndBandSalaryList() => new FactorTypeAndBandSalaryDto
        {
            FactorTypes = Lookup<FactorType, FactorTypeDto>(),
            BandSalaries = Mapper.Map<List<BandSalaryDto>>(UnitOfWork.Query<BandSalary>().OrderBy(p => p.Id).ToList())
        };

        /// <summary>Whether a total salary passes what is left of the position's budget over all sections.</summary>
        public CheckPosotionOverloadBudgetDto CheckPositionIsOverloadBudget(string positionCode, double totalSalary)
        {
            // The two answers come from separate PositionBudgets calls. IsOverloaded decides the
            // flag for totalSalary, and the remaining budget is read through Of with a null
            // section.
            var position = PositionBudgets.Code(positionCode, true).Value;
            return new CheckPosotionOverloadBudgetDto
            {
                IsOverloadBudget = PositionBudgets.IsOverloaded(UnitOfWork, position, totalSalary),
                RemainingBudget = PositionBudgets.Of(UnitOfWork, position, null).RemainingBudget
            };
        }

        /// <summary>
        /// The budget is read for the parsed position within the section parsed from sectionCode.
        /// </summary>
        public BudgetDto GetPostionBudgetDetails(string positionCode, string sectionCode)
            => PositionBudgets.Of(UnitOfWork, PositionBudgets.Code(positionCode, true).Value, PositionBudgets.Code(sectionCode, false));

        /// <summary>
        /// These three forms have no lists of their own and return only the user's employee
        /// defaults.
        /// </summary>
        public FinancialPaymentRequestAllCommonDto GetAllCommonFinancialPaymentRequest(int userCode) => AllCommon<FinancialPaymentRequestAllCommonDto>(userCode);

        public FinancialPaymentHrRequestAllCommonDto GetAllCommonFinancialPaymentHrRequest(int userCode) => AllCommon<FinancialPaymentHrRequestAllCommonDto>(userCode);

        public FingerPrintRequestAllCommonDto GetAllCommonFingerPrintRequest(int userCode) => AllCommon<FingerPrintRequestAllCommonDto>(userCode);

        /// <summary>
        /// Compensation form defaults with the allowance types, the same list GetAllowanceType
        /// returns.
        /// </summary>
        public CompensationRequestForADayOfRestAllCommonDto GetAllCommonCompensationRequestForADayOfRest(int userCode)
            => AllCommon<CompensationRequestForADayOfRestAllCommonDto>(userCode, p => p.AllowanceTypes = GetAllowanceType());

        public List<AllowanceTypeDto> GetAllowanceType() => Lookup<AllowanceType, AllowanceTypeDto>();
    }
}
