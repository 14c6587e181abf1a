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

        public MedicalInsuranceRequestAllCommonDto GetAllCommonMedicalInsuranceRequest(int userCode)
        {
            var common = AllCommon<MedicalInsuranceRequestAllCommonDto>(userCode);
            common.MedicalInsuranceRelations = Lookup<MedicalInsuranceRelation, MedicalInsuranceRelationDto>();
            return common;
        }

        /// <summary>The residence form with the permit the user's employee holds, if any.</summary>
        public ResidenceRequestAllCommonDto GetAllCommonResidenceRequest(int userCode)
        {
            var common = AllCommon<ResidenceRequestAllCommonDto>(userCode);
            var residence = UnitOfWork.Query<EmployeeResidence>().FirstOrDefault(p => p.EmployeeCode == common.EmployeeCode);
            common.ResidenceNumber = residence?.ResidenceNumber;
            common.ResidenceExpiryDate = residence?.ExpiryDate;
            common.ResidenceTypes = Lookup<ResidenceType, ResidenceTypeDto>();
            common.TypeResidencyFees = Lookup<TypeResidencyFee, TypeResidencyFeeDto>();
            return common;
        }

        /// <summary>The air ticket form, dated the client's today.</summary>
        public AirTicketRequestAllCommonDto GetAllCommonAirTicketRequest(int userCode, DateTime currentDateTime)
        {
            var common = AllCommon<AirTicketRequestAllCommonDto>(userCode);
            common.RequestDate = currentDateTime.Date;
            common.Airlines = GetAirline();
            return common;
        }

        public List<AirlineDto> GetAirline() => Lookup<Airline, AirlineDto>();
    }
}
