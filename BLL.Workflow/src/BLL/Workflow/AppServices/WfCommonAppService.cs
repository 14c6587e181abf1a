using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.Entities.RecruitRequests;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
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

        /// <summary>A form's defaults for the user with the form's lists filled in.</summary>
        private T AllCommon<T>(int userCode, Action<T> fillLists) where T : RequestsAllCommonDto, new()
        {
            var common = AllCommon<T>(userCode);
            fillLists(common);
            return common;
        }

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

        public LoanTypeWithCustomDetialsDto GetLoanTypeDetails(int loanTypeCode)
            => Mapper.Map<LoanTypeWithCustomDetialsDto>(UnitOfWork.Query<LoanType>().FirstOrDefault(p => p.Id == loanTypeCode));

        public LoanRequestAllCommonDto GetAllCommonLoanRequest(int userCode)
            => AllCommon<LoanRequestAllCommonDto>(userCode, p => p.LoanTypes = Lookup<LoanType, LoanTypeDto>());

        /// <summary>The employees who may stand guarantor for the employee: the others at the location (any location for 0).</summary>
        public List<EmployeeLookupDto> GetEmployeesGuarantor(int employeeCode, byte locationCode)
            => UnitOfWork.Query<Employee>().Where(p => p.EmployeeCode != employeeCode && (locationCode == 0 || p.LocationCode == locationCode))
                .OrderBy(p => p.EmployeeCode).Select(p => new EmployeeLookupDto { EmployeeCode = p.EmployeeCode, EmployeeName = p.EmployeeName }).ToList();

        public BonusesRequestAllCommonDto GetAllCommonBonusesRequest(int userCode)
            => AllCommon<BonusesRequestAllCommonDto>(userCode, p => p.BonusTypes = Lookup<BonusType, BonusTypeDto>());

        public SocialCareRequestAllCommonDto GetAllCommonSocialCareRequest(int userCode)
            => AllCommon<SocialCareRequestAllCommonDto>(userCode, p => p.SocialCareTypes = Lookup<SocialCareType, SocialCareTypeDto>());

        public NewEmployeesRequestAllCommonDto GetAllNewEmployeesRequest(int userCode)
            => AllCommon<NewEmployeesRequestAllCommonDto>(userCode, p => p.Locations = GetLocations());

        public NewJobRequestAllCommonDto GetAllCommonNewJobRequest(int userCode)
            => AllCommon<NewJobRequestAllCommonDto>(userCode, p => p.Locations = GetLocations());

        public RenewContractRequestAllCommonDto GetAllCommonRenewContractRequest(int userCode)
            => AllCommon<RenewContractRequestAllCommonDto>(userCode, p => p.RecommendationTypes = Lookup<RecommendationType, RecommendationTypeDto>());

        /// <summary>The transfer form for the employee, or for the user's own employee when none is given.</summary>
        public TransferRequestAllCommonDto GetAllTransferRequestAllCommon(int employeeCode, int userCode)
        {
            var common = UnitOfWork.Query<Employee>().Where(p => employeeCode != 0 ? p.EmployeeCode == employeeCode : p.UserCode == userCode)
                .Select(p => new TransferRequestAllCommonDto
                {
                    EmployeeCode = p.EmployeeCode,
                    EmployeeName = p.EmployeeName,
                    SectionCode = p.SectionCode,
                    SectionName = p.SectionCodeNavigation.SectionName
                }).FirstOrDefault() ?? new TransferRequestAllCommonDto();
            common.Locations = GetLocations();
            return common;
        }

        public List<LocationDto> GetLocations() => Mapper.Map<List<LocationDto>>(UnitOfWork.Query<Location>().OrderBy(p => p.LocationCode).ToList());

        /// <summary>The sections at the location that the user's section privileges cover.</summary>
        public List<SectionDto> GetUserSectionsByLocation(int userCode, byte locationCode)
        {
            var covered = UnitOfWork.Query<UserSectionPrivilege>().Where(p => p.UserCode == userCode).Select(p => p.SectionCode);
            return Mapper.Map<List<SectionDto>>(UnitOfWork.Query<Section>()
                .Where(p => p.LocationCode == locationCode && covered.Contains(p.SectionCode)).OrderBy(p => p.SectionCode).ToList());
        }

        public List<PositionDto> GetPositionsBySection(string sectionCode)
            => int.TryParse(sectionCode, out var code)
                ? Mapper.Map<List<PositionDto>>(UnitOfWork.Query<Position>().Where(p => p.SectionCode == code).OrderBy(p => p.PositionCode).ToList())
                : new List<PositionDto>();
    }
}
