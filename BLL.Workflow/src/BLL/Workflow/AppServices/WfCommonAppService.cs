using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using System;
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

        public ResignationRequestAllCommonDto GetAllCommonResignationRequest(int userCode, DateTime requestDate)
        {
            var common = AllCommon<ResignationRequestAllCommonDto>(userCode);
            common.ResignationReasons = Lookup<ResignationReason, ResignationReasonDto>();
            common.VacationBalance = GetEmployeeVacationBalanceForResignation(common.EmployeeCode, requestDate);
            return common;
        }

        /// <summary>The vacation days the employee has on the date: the year's opening balance and the part of the yearly entitlement earned by then, less the days taken.</summary>
        public decimal GetEmployeeVacationBalanceForResignation(int employeeCode, DateTime requestDate)
        {
            var year = UnitOfWork.Query<EmployeeVacationBalance>().FirstOrDefault(p => p.EmployeeCode == employeeCode && p.Year == requestDate.Year);
            if (year == null)
                return 0;
            var earned = year.YearlyEntitlement * requestDate.DayOfYear / (DateTime.IsLeapYear(requestDate.Year) ? 366 : 365);
            return Math.Round(year.OpeningBalance + earned - year.TakenDays, 2);
        }

        public ChangeEmployeeDataRequestAllCommonDto GetAllCommonChangeEmployeeDataRequest(int userCode)
        {
            var common = AllCommon<ChangeEmployeeDataRequestAllCommonDto>(userCode);
            common.EmployeeOldData = GetEmployeeOldData(common.EmployeeCode);
            common.HRStatuses = GetHRStatus();
            return common;
        }

        public EmployeeRequestDataDto GetEmployeeOldData(int employeeCode)
            => (from employee in UnitOfWork.Query<Employee>()
                join row in UnitOfWork.Query<EmployeeRequestData>() on employee.EmployeeCode equals row.EmployeeCode into rows
                from data in rows.DefaultIfEmpty()
                where employee.EmployeeCode == employeeCode
                select new EmployeeRequestDataDto
                {
                    EmployeeCode = employee.EmployeeCode,
                    EmployeeName = employee.EmployeeName,
                    MobileNumber = data.MobileNumber,
                    Address = data.Address,
                    HRStatusId = data.HRStatusId,
                    HRStatusName = data.HRStatusNavigation.Name,
                    ChildrenCount = data == null ? 0 : data.ChildrenCount
                }).FirstOrDefault();

        public List<HRStatusDto> GetHRStatus() => Lookup<HRStatus, HRStatusDto>();
    }
}
