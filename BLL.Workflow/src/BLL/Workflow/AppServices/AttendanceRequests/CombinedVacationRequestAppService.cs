/*
 * Vacation requests whose lines each carry a vacation type and a date span, plus the checks their
 * forms rely on: yearly balances per type, rest days and holidays in a span, and attendance
 * punches. Saving enforces VacationConfig's line limit and replacement rule before the base Save;
 * a mission is mapped to a vacation, given one extra line of the configured mission type, and
 * saved the same way. Balances count only approved requests of this type against each type's
 * YearlyDays. The punch check runs one query per line and treats each line's ToDate as covering
 * that whole day.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Models;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Global;
using SST.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    /// <summary>Vacation requests of one or more lines, and the balances, days off and punches their forms check.</summary>
    public class CombinedVacationRequestAppService : RequestAppService<CombinedVacationRequestDto>, ICombinedVacationRequestAppService
    {
        public CombinedVacationRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.VacationRequest;
        /// <summary>
        /// Lines are included through the vacation detail because EditDetail removes the stored
        /// lines, so they must be loaded with the request.
        /// </summary>
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.CombinedVacationRequestNavigations.CombinedVacationsRequestDetails);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
        {
            // Lines are replaced rather than merged: the header is copied over, every stored line
            // is removed, and every changed line is added anew.
            var vacation = stored.CombinedVacationRequestNavigations;
            UnitOfWork.Update(vacation, changed.CombinedVacationRequestNavigations);
            vacation.CombinedVacationsRequestDetails.ForEach(UnitOfWork.Remove);
            foreach (var line in changed.CombinedVacationRequestNavigations.CombinedVacationsRequestDetails)
            {
                // Each new line is tied to the stored request's code, so it attaches to the
                // request being edited whatever code the changed request carries.
                line.MasterRequestCode = stored.MasterRequestCode;
                UnitOfWork.Add(line);
            }
        }

        /// <summary>
        /// Config is a property, so each read queries the table again, and First throws when
        /// VacationConfig has no row. SaveVacationRequest reads it once into a local for both of
        /// its checks.
        /// </summary>
        private VacationConfig Config => UnitOfWork.Query<VacationConfig>().First();

        /// <summary>The caller's vacations; SrchMainType a vacation type of their lines, the other filters as named.</summary>
        public Task<PagingResult<CombinedVacationRequestDto>> GetAll(RequestSearchDto search)
        {
            // SearchModel builds the base filter; the request type is then set to vacations, so
            // the repository returns only vacation requests.
            var model = SearchModel(search);
            model.SrchRequestType = RequestTypeCode;
            // Each WhereIf is skipped when its condition is false: SrchMainType 0 or less ignores
            // types, and SrchAirTicketRequired must be exactly 1. DeptAccepted keeps requests with
            // at least one approved signature step; HRAccepted keeps those whose overall status is
            // approved.
            var requests = Repo.GetAll(model)
                .WhereIf(search.SrchMainType > 0, p => p.CombinedVacationRequestNavigations.CombinedVacationsRequestDetails.Any(d => d.VacationTypeId == search.SrchMainType))
                .WhereIf(search.SrchAirTicketRequired == 1, p => p.CombinedVacationRequestNavigations.AirTicketRequired)
                .WhereIf(search.DeptAccepted == true, p => p.WfMasterRequestsSignatures.Any(s => s.SignatureStatus == WorkflowStatus.Approved))
                .WhereIf(search.HRAccepted == true, p => p.RequestStatus == WorkflowStatus.Approved);
            // Paging runs on the filtered query synchronously; Task.FromResult only wraps the
            // result.
            return Task.FromResult(Page<CombinedVacationRequestDto>(requests, search));
        }

        /// <summary>The request with its employee's details, for a user who filed, is the employee of, or signs it.</summary>
        public Task<CombinedVacationRequestDto> GetDetails(long unitNumber, int userCode, bool isMobile)
            => Task.FromResult(Repo.GetAll(new RequestSearchModel { SrchUserId = userCode }).Any(p => p.MasterRequestCode == unitNumber)
                ? FindDetails<CombinedVacationRequestDto>(unitNumber)
                : throw new BusinessException("The request was not found."));

        /// <summary>
        /// GetById skips the user check that GetDetails applies.
        /// </summary>
        public Task<CombinedVacationRequestDto> GetById(long unitNumber) => Task.FromResult(Find<CombinedVacationRequestDto>(unitNumber));

        public Task SaveVacationRequest(CombinedVacationRequestDto value)
        {
            var config = Config;
            // With MaxLines 3, a request of 4 lines throws; the count is taken before Save, so an
            // edit that adds lines past the limit is refused too.
            if (value.CombinedVacationsRequestDetails.Count > config.MaxLines)
                throw new BusinessException($"A vacation request holds at most {config.MaxLines} lines.");
            // ReplacementRequired only demands that a code be present; the replacement employee is
            // not looked up here.
            if (config.ReplacementRequired && value.ReplacementEmployeeCode == null)
                throw new BusinessException("A vacation request needs a replacement employee.");
            // value.UnitNumber serves as the id, so 0 files a new request and any other value
            // edits that one.
            return Save(value, value.UnitNumber);
        }

        /// <summary>Files the mission as a vacation of the mission vacation type over its days.</summary>
        public Task SaveVacationRequestFromMission(MissionRequestDto value)
        {
            // The mapping from the mission fills the master fields. The mission-dated line is
            // added afterwards, so SaveVacationRequest counts it against MaxLines.
            var vacation = Mapper.Map<CombinedVacationRequestDto>(value);
            // Config is read here and read again inside SaveVacationRequest.
            vacation.CombinedVacationsRequestDetails.Add(new CombinedVacationsRequestDetailDto { VacationTypeId = Config.MissionVacationTypeId, FromDate = value.FromDate, ToDate = value.ToDate });
            return SaveVacationRequest(vacation);
        }

        public new Task CancelRequest(long id, int actionBy, DateTime actionDate)
        {
            // This hides the base CancelRequest behind a Task-returning signature; the task
            // returned is already completed.
            base.CancelRequest(id, actionBy, actionDate);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Exposes the same first VacationConfig row to the form as a DTO.
        /// </summary>
        public CombinedVacationRequestConfigParameterDto GetCombinedVacationRequestConfigParameter() => Mapper.Map<CombinedVacationRequestConfigParameterDto>(Config);

        /// <summary>The employee (the caller's own when none is given), the balances in the year the vacation starts and the span's days off and holidays.</summary>
        public EmployeeDetailsAndVacationBalanceDto GetEmployeeDetailsAndVacationBalance(int userCode, int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, double? unitNumber)
        {
            // An employeeCode above 0 selects that employee; otherwise the employee whose UserCode
            // is the caller's is used. No match throws.
            var employee = UnitOfWork.Query<Employee>().Where(p => employeeCode > 0 ? p.EmployeeCode == employeeCode : p.UserCode == userCode)
                .Select(p => new EmployeeDetailsAndVacationBalanceDto
                {
                    EmployeeCode = p.EmployeeCode,
                    EmployeeName = p.EmployeeName,
                    SectionName = p.SectionCodeNavigation.SectionName,
                    PositionName = p.PositionCodeNavigation.PositionName,
                    LocationName = p.LocationCodeNavigation.LocationName
                }).FirstOrDefault() ?? throw new BusinessException("The employee was not found.");
            // Balances use the year of minFromDate, so a span that starts late in one year and
            // ends in the next counts against the first year. unitNumber arrives as a double and
            // is cast to long so that the request being edited is left out of the taken days.
            employee.Balances = Balances(employee.EmployeeCode, minFromDate.Year, (long?)unitNumber);
            employee.DaysOffAndHolidays = GetVacationDayOffAndHoliday(employee.EmployeeCode, minFromDate, maxToDate);
            return employee;
        }

        public VacationBalanceDto GetEmployeeVacationBalanceByType(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, int vacationCode)
            => Balances(employeeCode, minFromDate.Year, null, vacationCode).FirstOrDefault();

        public List<VacationBalanceDto> GetEmployeeVacationBalance(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate)
            => Balances(employeeCode, minFromDate.Year, null);

        /// <summary>Per vacation type: the yearly entitlement less the days of approved lines starting in the year (other than the request being edited).</summary>
        private List<VacationBalanceDto> Balances(int employeeCode, int year, long? unitNumber, int? vacationTypeId = null)
        {
            // The year runs from 1 January up to, but not including, the next 1 January. A line
            // counts in full in the year its FromDate falls in, even when it ends in the next
            // year.
            var from = new DateTime(year, 1, 1);
            var to = from.AddYears(1);
            // A null unitNumber excludes nothing, since no code equals null. Grouping and day
            // counting happen in memory after AsEnumerable. Days count inclusively by date: a line
            // from the 3rd to the 5th counts 3 days, and a line that starts and ends on the same
            // day counts 1.
            var taken = UnitOfWork.Query<WfMasterRequest>()
                .Where(p => p.RequestTypeCode == RequestTypeCode && p.EmployeeCode == employeeCode && p.RequestStatus == WorkflowStatus.Approved && p.MasterRequestCode != unitNumber)
                .SelectMany(p => p.CombinedVacationRequestNavigations.CombinedVacationsRequestDetails)
                .Where(p => p.FromDate >= from && p.FromDate < to)
                .AsEnumerable()
                .GroupBy(p => p.VacationTypeId)
                .ToDictionary(p => p.Key, p => p.Sum(line => (line.ToDate.Date - line.FromDate.Date).Days + 1));
            // Every vacation type, or only the one asked for, gets a row even when nothing was
            // taken, because GetValueOrDefault then gives 0. For example, YearlyDays 30 with
            // approved lines of 3 and 5 days gives TakenDays 8 and Balance 22; Balance goes
            // negative when more days were approved than the entitlement.
            return UnitOfWork.Query<VacationType>().WhereIf(vacationTypeId.HasValue, p => p.Id == vacationTypeId).OrderBy(p => p.Id).AsEnumerable()
                .Select(p => new VacationBalanceDto
                {
                    VacationTypeId = p.Id,
                    VacationTypeName = p.Name,
                    YearlyDays = p.YearlyDays,
                    TakenDays = taken.GetValueOrDefault(p.Id),
                    Balance = p.YearlyDays - taken.GetValueOrDefault(p.Id)
                }).ToList();
        }

        /// <summary>The employee's weekly rest days in the span, and the ERP's holidays in it that are not rest days.</summary>
        public VacationDayOffAndHolidayDto GetVacationDayOffAndHoliday(int employeeId, DateTime fromDate, DateTime toDate)
        {
            // WeeklyRestDays gives the employee's rest weekdays, which are tested against each
            // day's DayOfWeek below.
            var restDays = RestDays.WeeklyRestDays(UnitOfWork, employeeId);
            // Holidays that overlap the span are loaded once, then matched against each day in
            // memory.
            var holidays = UnitOfWork.Query<Holiday>().Where(p => p.FromDate <= toDate && p.ToDate >= fromDate).ToList();
            // One entry per calendar day from fromDate to toDate inclusive; when toDate is before
            // fromDate, Math.Max makes the count 0 and the list empty, where a negative count
            // would make Enumerable.Range throw.
            var days = Enumerable.Range(0, Math.Max(0, (toDate.Date - fromDate.Date).Days + 1)).Select(p => fromDate.Date.AddDays(p)).ToList();
            return new VacationDayOffAndHolidayDto
            {
                DaysOff = days.Where(p => restDays.Contains(p.DayOfWeek)).ToList(),
                Holidays = days.Where(p => !restDays.Contains(p.DayOfWeek) && holidays.Any(h => h.FromDate.Date <= p && p <= h.ToDate.Date)).ToList()
            };
        }

        /// <summary>Whether the employee has attendance punches on any day of the request's lines.</summary>
        public bool CheckEmpHaveFingerprint(CombinedVacationRequestDto value)
            => value.CombinedVacationsRequestDetails.Any(line => UnitOfWork.Query<TimeCheckPure>()
                .Any(p => p.EmployeeCode == value.EmployeeCode && p.CheckDate >= line.FromDate.Date && p.CheckDate < line.ToDate.Date.AddDays(1)));
    }
}
