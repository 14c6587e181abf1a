using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;
using System.Linq;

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

        public FingerPrintRequestAllCommonDto GetAllCommonFingerPrintRequest(int userCode) => AllCommon<FingerPrintRequestAllCommonDto>(userCode);

        public CompensationRequestForADayOfRestAllCommonDto GetAllCommonCompensationRequestForADayOfRest(int userCode)
        {
            var common = AllCommon<CompensationRequestForADayOfRestAllCommonDto>(userCode);
            common.AllowanceTypes = GetAllowanceType();
            return common;
        }

        public List<AllowanceTypeDto> GetAllowanceType() => Lookup<AllowanceType, AllowanceTypeDto>();
    }
}
