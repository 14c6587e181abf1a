/*
 * Serves overtime requests through the shared request base class and works out two values the
 * caller does not set: the hour count, from the start and end times, and the overtime type, from
 * the date. TypeOf checks holidays before rest days, so a holiday that falls on a rest day counts
 * as a holiday. The hours also feed the base class's over-budget hook, compared with the overtime
 * settings' limit. The Details include list is shared with the final signatures service.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using BLL.Workflow.AppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class OverTimeRequestAppService : RequestAppService<OverTimeRequestDto>, IOverTimeRequestAppService
    {
        public OverTimeRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.OverTimeRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(Details);

        /// <summary>The detail of an overtime as every read of it loads it.</summary>
        internal static readonly Expression<Func<WfMasterRequest, object>>[] Details =
            { p => p.OverTimeRequestNavigations.OvertimeTypeNavigation, p => p.OverTimeRequestNavigations.CostCenterNavigation };

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.OverTimeRequestNavigations, changed.OverTimeRequestNavigations);

        /// <summary>
        /// Null hours, or no settings row, make the lifted comparison false, so such a request is
        /// never treated as over budget.
        /// </summary>
        protected override bool IsOverloadBudget(OverTimeRequestDto dto) => CheckOverTimeHoursForChangeTrack(dto.HourCount);

        public Task<PagingResult<OverTimeRequestDto>> GetAll(RequestSearchDto search) => Task.FromResult(Search<OverTimeRequestDto>(search));

        public Task<OverTimeRequestDto> GetDetails(long id) => Task.FromResult(FindDetails<OverTimeRequestDto>(id));

        public Task<OverTimeRequestDto> GetById(long id) => Task.FromResult(Find<OverTimeRequestDto>(id));

        /// <summary>Saves the request with its hours and its overtime type worked out from its date and span.</summary>
        public Task SaveOverTimeRequest(OverTimeRequestDto value, long id)
        {
            // Any HourCount or OvertimeTypeId sent by the caller is overwritten before saving.
            value.HourCount = Hours(value.TimeFrom, value.TimeTo, value.IsNextDay);
            value.OvertimeTypeId = TypeOf(value.EmployeeCode, value.OverTimeDate);
            return Save(value, id);
        }

        public OvertimeTypeDto GetOvertimeType(int? employeecode, DateTime? overtimeDate, string stringTimeFrom, string stringTimeTo, bool isNextDay)
        {
            // A time string that TimeSpan cannot parse gets the same BusinessException as a
            // missing date.
            if (overtimeDate == null || !TimeSpan.TryParse(stringTimeFrom, out var from) || !TimeSpan.TryParse(stringTimeTo, out var to))
                throw new BusinessException("The overtime date and its start and end times are required.");
            var typeId = TypeOf(employeecode, overtimeDate.Value);
            // Name is null when no overtime type row has the computed id.
            var name = UnitOfWork.Query<OvertimeType>().Where(p => p.Id == typeId).Select(p => p.Name).FirstOrDefault();
            return new OvertimeTypeDto { Id = typeId, Name = name, HourCount = Hours(from, to, isNextDay) };
        }

        /// <summary>Whether the hours pass the ERP's limit beyond which overtime takes the track's over-budget steps.</summary>
        public bool CheckOverTimeHoursForChangeTrack(double? hourCount)
            => hourCount > UnitOfWork.Query<OverTimeSetting>().Select(p => (double?)p.ChangeTrackHours).FirstOrDefault();

        /// <summary>
        /// Example: 22:00 to 02:00 with isNextDay gives -20 + 24 = 4 hours, and 08:00 to 12:30 on
        /// the same day gives 4.5. Without isNextDay, an end before the start yields a negative
        /// count.
        /// </summary>
        private static double Hours(TimeSpan from, TimeSpan to, bool isNextDay) => (to - from).TotalHours + (isNextDay ? 24 : 0);

        /// <summary>Holiday on an official holiday, rest day on the employee's weekly rest days (else everybody's), workday otherwise.</summary>
        private int TypeOf(int? employeeCode, DateTime date)
        {
            // Compares on date.Date, so the time of day is ignored and a holiday counts on its
            // first and last days inclusive.
            if (UnitOfWork.Query<Holiday>().Any(p => p.FromDate <= date.Date && p.ToDate >= date.Date))
                return OvertimeTypeCodes.Holiday;
            // Example: with weekly rest days Friday and Saturday, a Friday that is not a holiday
            // gives RestDay and a Sunday gives Workday.
            return RestDays.WeeklyRestDays(UnitOfWork, employeeCode).Contains(date.DayOfWeek) ? OvertimeTypeCodes.RestDay : OvertimeTypeCodes.Workday;
        }
    }
}
