/*
 * Penalty requests: filing and editing through the generic request base, paged search and lookups
 * typed as PenaltyRequestDto, and the history of an employee's approved penalties. The repository
 * includes each penalty's type, and an edit copies the changed penalty detail onto the stored one.
 * ApprovedPenalties is static and takes the unit of work as an argument, so it needs no instance
 * of this service.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Microsoft.EntityFrameworkCore;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SST.ExtensionMethods;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class PenaltyRequestAppService : RequestAppService<PenaltyRequestDto>, IPenaltyRequestAppService
    {
        public PenaltyRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.PenaltyRequest;
        /// <summary>
        /// Includes the penalty detail together with its penalty type.
        /// </summary>
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.PenaltyRequestNavigations.PenaltyTypeNavigation);

        /// <summary>
        /// Only the penalty detail is copied here, from the changed request onto the stored one,
        /// through UnitOfWork.Update.
        /// </summary>
        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.PenaltyRequestNavigations, changed.PenaltyRequestNavigations);

        public PagingResult<PenaltyRequestDto> GetAll(RequestSearchDto search) => Search<PenaltyRequestDto>(search);

        /// <summary>
        /// Task.FromResult wraps a synchronous lookup, so the work is already done when the task is
        /// returned.
        /// </summary>
        public Task<PenaltyRequestDto> GetDetails(long id) => Task.FromResult(FindDetails<PenaltyRequestDto>(id));

        public Task<PenaltyRequestDto> GetById(long id) => Task.FromResult(Find<PenaltyRequestDto>(id));

        public Task SavePenaltyRequest(PenaltyRequestDto value, long id = 0) => Save(value, id);

        /// <summary>The employee's approved penalties, of the payroll period and year when given.</summary>
        public List<PenaltyRequestDto> GetEmployeePenaltyHistory(int employeeCode, byte? period, short? year)
            => Mapper.Map<List<PenaltyRequestDto>>(ApprovedPenalties(UnitOfWork, employeeCode)
                .WhereIf(period.HasValue, p => p.PenaltyRequestNavigations.Period == period)
                .WhereIf(year.HasValue, p => p.PenaltyRequestNavigations.Year == year)
                .ToList());

        /// <summary>
        /// Returns an IQueryable, so nothing runs until the caller enumerates it, and callers can
        /// add filters. GetEmployeePenaltyHistory does this with WhereIf, where a null period or
        /// year skips that filter: period 3 with year null keeps period 3 penalties of every year.
        /// Results are ordered by violation date, oldest first, and the employee and penalty type
        /// are loaded for mapping.
        /// </summary>
        internal static IQueryable<WfMasterRequest> ApprovedPenalties(IUnitOfWork unitOfWork, int employeeCode)
            => unitOfWork.Query<WfMasterRequest>()
                .Include(p => p.EmployeeCodeNavigation)
                .Include(p => p.PenaltyRequestNavigations.PenaltyTypeNavigation)
                .Where(p => p.RequestTypeCode == RequestTypes.PenaltyRequest && p.RequestStatus == WorkflowStatus.Approved && p.EmployeeCode == employeeCode)
                .OrderBy(p => p.PenaltyRequestNavigations.ViolationDate);
    }
}
