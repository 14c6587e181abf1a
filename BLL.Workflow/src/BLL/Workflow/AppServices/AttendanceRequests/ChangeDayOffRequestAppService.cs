/*
 * Change-day-off requests: filing and editing through the request base with the change-day-off
 * detail included, plus paged search and lookups. Saving checks both dates against the employee's
 * rest days through RestDays before handing the request to the base Save.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public class ChangeDayOffRequestAppService : RequestAppService<ChangeDayoffRequestDto>, IChangeDayOffRequestAppService
    {
        public ChangeDayOffRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.ChangeDayOffRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.ChangeDayoffRequestNavigations);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.ChangeDayoffRequestNavigations, changed.ChangeDayoffRequestNavigations);

        public PagingResult<ChangeDayOffRequestGridDto> GetAll(RequestSearchDto search) => Search<ChangeDayOffRequestGridDto>(search);

        public ChangeDayoffRequestDto GetDetails(long id) => FindDetails<ChangeDayoffRequestDto>(id);

        public ChangeDayoffRequestDto GetById(long id) => Find<ChangeDayoffRequestDto>(id);

        /// <summary>Files (id 0) or edits the request; the day off must be a rest day of the employee and the new date a workday.</summary>
        public void SaveChangeDayOffRequest(ChangeDayoffRequestDto value, long id)
        {
            // Both dates are tested. For an employee who rests on Fridays, moving a Friday to a
            // Tuesday passes, while moving a Tuesday, or moving a Friday to another Friday,
            // throws.
            if (!RestDays.IsRestDay(UnitOfWork, value.EmployeeCode, value.DayOffDate) || RestDays.IsRestDay(UnitOfWork, value.EmployeeCode, value.NewDayOffDate))
                throw new BusinessException("The day off must be one of the employee's rest days and the new date a workday.");
            // This blocks on the base Save so the method stays synchronous, and any exception
            // surfaces to the caller unwrapped.
            Save(value, id).GetAwaiter().GetResult();
        }
    }
}
