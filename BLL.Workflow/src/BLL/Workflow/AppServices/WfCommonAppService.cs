using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace BLL.Workflow.AppServices
{
    public class WfCommonAppService : WorkflowAppService, IWfCommonAppService
    {
        public WfCommonAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        public List<EmailNotificationLogDto> GetGetEmailNotificationLog()
            => Mapper.Map<List<EmailNotificationLogDto>>(UnitOfWork.Query<EmailNotificationLog>().OrderBy(p => p.LogCode).ToList());

        /// <summary>A form's defaults for the user: the user's own employee, who files for himself unless he changes it.</summary>
        private T AllCommon<T>(int userCode) where T : RequestsAllCommonDto, new()
            => UnitOfWork.Query<Employee>().Where(p => p.UserCode == userCode)
                .Select(p => new T { EmployeeCode = p.EmployeeCode, EmployeeName = p.EmployeeName }).FirstOrDefault() ?? new T();

        public PermissionRequestAllCommonDto GetAllCommonPermissionRequest(int userCode)
        {
            var common = AllCommon<PermissionRequestAllCommonDto>(userCode);
            common.TimePermissionsKinds = GetTimePermissionsKind();
            common.TimePermissionsTypes = GetTimePermissionsType();
            common.InsteadOFTimeSigns = GetInsteadTimeSign();
            common.PartShifts = GetPartShift();
            return common;
        }

        public List<TimePermissionsKindDto> GetTimePermissionsKind() => Lookup<TimePermissionsKind, TimePermissionsKindDto>();

        public List<TimePermissionsTypeDto> GetTimePermissionsType() => Lookup<TimePermissionsType, TimePermissionsTypeDto>();

        public List<InsteadOFTimeSignDto> GetInsteadTimeSign() => Lookup<InsteadOFTimeSign, InsteadOFTimeSignDto>();

        public List<PartShiftDto> GetPartShift() => Lookup<PartShift, PartShiftDto>();

        public CombinedVacationRequestAllCommonDto GetAllCommonCombinedVacationRequest(int userCode)
        {
            var common = AllCommon<CombinedVacationRequestAllCommonDto>(userCode);
            common.VacationTypes = GetVacationType();
            common.EmployeesReplacement = GetEmployeesReplacement(common.EmployeeCode, (byte?)null);
            return common;
        }

        public List<VacationTypeDto> GetVacationType() => LookupWhere<VacationType, VacationTypeDto>(p => true);

        public List<VacationTypeDto> GetVacationTypesByTime() => LookupWhere<VacationType, VacationTypeDto>(p => p.IsByTime);

        public VacationTypeDto GetVacationTypeInfo(int id) => LookupWhere<VacationType, VacationTypeDto>(p => p.Id == id).FirstOrDefault();

        /// <summary>The employee of the chosen replacement code, unless that is the employee himself.</summary>
        public List<EmployeeReplacementDto> GetEmployeesReplacement(int? employeeCode, int replacementEmployeeCode)
            => Replacements(employeeCode, p => p.EmployeeCode == replacementEmployeeCode);

        /// <summary>The employees at the location (the employee's own when none is given) other than the employee.</summary>
        public List<EmployeeReplacementDto> GetEmployeesReplacement(int? employeeCode, byte? locationCode)
        {
            var location = locationCode ?? UnitOfWork.Query<Employee>().Where(p => p.EmployeeCode == employeeCode).Select(p => p.LocationCode).FirstOrDefault();
            return Replacements(employeeCode, p => p.LocationCode == location);
        }

        private List<EmployeeReplacementDto> Replacements(int? employeeCode, Expression<Func<Employee, bool>> filter)
            => UnitOfWork.Query<Employee>().Where(filter).Where(p => p.EmployeeCode != employeeCode).OrderBy(p => p.EmployeeCode)
                .Select(p => new EmployeeReplacementDto { Id = p.EmployeeCode, Name = p.EmployeeName }).ToList();

        public List<MissionPlaceDto> GetMissionPlace() => LookupWhere<MissionPlace, MissionPlaceDto>(p => true);

        /// <summary>The mission places open to the level (position) of the employee.</summary>
        public List<MissionPlaceDto> GetMissionPlaceByLevel(int employeeCode)
        {
            var position = UnitOfWork.Query<Employee>().Where(p => p.EmployeeCode == employeeCode).Select(p => p.PositionCode).FirstOrDefault();
            return LookupWhere<MissionPlace, MissionPlaceDto>(p => p.PositionCode == null || p.PositionCode == position);
        }

        private List<TDto> LookupWhere<TEntity, TDto>(Expression<Func<TEntity, bool>> filter) where TEntity : Lookup
            => Mapper.Map<List<TDto>>(UnitOfWork.Query<TEntity>().Where(filter).OrderBy(p => p.Id).ToList());
    }
}
