/*
 * Files, edits and reads permission requests on the shared request service. It overrides
 * IsOverloadBudget with a monthly test: the minutes of the employee's waiting and approved
 * permissions of the same type in the same calendar month, plus this one's, are compared with the
 * type's monthly allowance. It also turns a mission into a permission, stamping the mission kind
 * and type from the vacation settings before the ordinary save.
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
using System;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public class PermissionRequestAppService : RequestAppService<PermissionRequestDto>, IPermissionRequestAppService
    {
        public PermissionRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.PermissionRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.PermissionRequestNavigations);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.PermissionRequestNavigations, changed.PermissionRequestNavigations);

        /// <summary>
        /// The base class decides when this test is called.
        /// </summary>
        protected override bool IsOverloadBudget(PermissionRequestDto dto) => CheckPermissionRequestIsOverloadBudget(dto);

        public Task<PagingResult<PermissionRequestDto>> GetAll(RequestSearchDto search) => Task.FromResult(Search<PermissionRequestDto>(search));

        public Task<PermissionRequestDto> GetDetails(long id) => Task.FromResult(FindDetails<PermissionRequestDto>(id));

        public Task<PermissionRequestDto> GetById(long id) => Task.FromResult(Find<PermissionRequestDto>(id));

        public Task SavePermissionRequest(PermissionRequestDto value, long id) => Save(value, id);

        /// <summary>Files the mission as a permission of the mission kind and type over its hours of FromDate.</summary>
        public Task SavePermissionRequestFromMission(MissionRequestDto value)
        {
            // First throws when no VacationConfig row exists.
            var config = UnitOfWork.Query<VacationConfig>().First();
            var permission = Mapper.Map<PermissionRequestDto>(value);
            permission.TimePermissionsKindId = config.MissionPermissionKindId;
            permission.TimePermissionsTypeId = config.MissionPermissionTypeId;
            // The mission's MasterRequestCode is passed to Save as the id.
            return Save(permission, value.MasterRequestCode);
        }

        /// <summary>Whether the employee's open and approved permissions of this type in the month, with this one, pass the type's monthly allowance.</summary>
        public bool CheckPermissionRequestIsOverloadBudget(PermissionRequestDto value)
        {
            // The allowance is read from the request's permission type.
            var allowed = UnitOfWork.Query<TimePermissionsType>().Where(p => p.Id == value.TimePermissionsTypeId).Select(p => p.MonthlyAllowedMinutes).FirstOrDefault();
            // Start of the calendar month. Example: PermissionDate 17 March gives 1 March, and the
            // window below runs up to but not including 1 April.
            var month = new DateTime(value.PermissionDate.Year, value.PermissionDate.Month, 1);
            // The request itself is left out by MasterRequestCode, so an edited request is not
            // counted twice. The durations are summed after AsEnumerable, in memory.
            var taken = UnitOfWork.Query<WfMasterRequest>()
                .Where(p => p.RequestTypeCode == RequestTypeCode && p.EmployeeCode == value.EmployeeCode && p.MasterRequestCode != value.MasterRequestCode
                    && (p.RequestStatus == WorkflowStatus.Waiting || p.RequestStatus == WorkflowStatus.Approved))
                .Select(p => p.PermissionRequestNavigations)
                .Where(p => p.TimePermissionsTypeId == value.TimePermissionsTypeId && p.PermissionDate >= month && p.PermissionDate < month.AddMonths(1))
                .AsEnumerable()
                .Sum(p => (p.ToTime - p.FromTime).TotalMinutes);
            // Only strictly more than the allowance is overload. Example: allowance 240, taken 90
            // + 60 = 150, new 09:00 to 11:00 = 120; 270 > 240, so true.
            return taken + (value.ToTime - value.FromTime).TotalMinutes > allowed;
        }
    }
}
