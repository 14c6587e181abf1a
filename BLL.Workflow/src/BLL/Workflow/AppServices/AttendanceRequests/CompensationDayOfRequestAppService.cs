/*
 * Files, edits and reads requests for compensation for a day of rest, on the shared request
 * service, which this class gives the type code, the repository over the compensation detail and
 * the copy of an edited detail. Before a save, the chosen allowance type must be among the types
 * offered for the request's day. That list depends on RestDays.IsRestDay: a day an approved change
 * of day off moved a rest day to counts, else a weekly day off that no approved change touched.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public class CompensationDayOfRequestAppService : RequestAppService<CompensationRequestForADayOfRestDto>, ICompensationDayOfRequestAppService
    {
        public CompensationDayOfRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.CompensationDayOfRestRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.CompensationRequestForADayOfRestNavigations);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.CompensationRequestForADayOfRestNavigations, changed.CompensationRequestForADayOfRestNavigations);

        public PagingResult<CompensationRequestForADayOfRestDto> GetAll(RequestSearchDto search) => Search<CompensationRequestForADayOfRestDto>(search);

        /// <summary>
        /// withSignatures chooses the read with signatures or the one without; either result is
        /// wrapped in a completed task, so the work runs synchronously.
        /// </summary>
        public Task<CompensationRequestForADayOfRestDto> GetDetails(long id, bool withSignatures)
            => Task.FromResult(withSignatures ? FindDetails<CompensationRequestForADayOfRestDto>(id) : GetWithOutSigById(id));

        public Task<CompensationRequestForADayOfRestDto> GetById(long id) => Task.FromResult(Find<CompensationRequestForADayOfRestDto>(id));

        public CompensationRequestForADayOfRestDto GetWithOutSigById(long id) => FindWithOutSig<CompensationRequestForADayOfRestDto>(id);

        /// <summary>Files (id 0) or edits the request, whose allowance type must apply to its day.</summary>
        public Task SaveCompensationDayOfRequest(CompensationRequestForADayOfRestDto value, long id = 0)
        {
            // Uses the same lookup the client is offered. Example: type 3 marked for workdays,
            // chosen for a date that is a rest day of the employee, is not in the list, so this
            // throws.
            if (!GetCompensationAllowanceTypeByDate(value.DayOfRestDate, value.EmployeeCode).Any(p => p.Id == value.AllowanceTypeId))
                throw new BusinessException("The allowance type does not apply to that day.");
            // Save runs only after the check, so a mismatched type stores nothing.
            return Save(value, id);
        }

        /// <summary>The allowance types for rest days when the date is a rest day of the employee (the caller's by default), else those for workdays.</summary>
        public List<AllowanceTypeDto> GetCompensationAllowanceTypeByDate(DateTime? requestDate, int? employeeCode)
        {
            // With no employee code, the caller's employee is found through
            // ConnectionManager.ActionBy; if no employee has that user code, FirstOrDefault gives
            // 0, and WeeklyRestDays then falls back to the rest days stored for everybody.
            var employee = employeeCode ?? UnitOfWork.Query<Employee>().Where(p => p.UserCode == ConnectionManager.ActionBy).Select(p => p.EmployeeCode).FirstOrDefault();
            // A null date means today; IsRestDay compares by date.Date, so the time of day does
            // not matter.
            var restDay = RestDays.IsRestDay(UnitOfWork, employee, requestDate ?? DateTime.Today);
            // Each type is marked for either rest days or workdays, matched exactly against the
            // flag; ordering by Id keeps the list in a stable order.
            return UnitOfWork.Query<AllowanceType>().Where(p => p.ForRestDay == restDay).OrderBy(p => p.Id)
                .Select(p => new AllowanceTypeDto { Id = p.Id, Name = p.Name }).ToList();
        }
    }
}
