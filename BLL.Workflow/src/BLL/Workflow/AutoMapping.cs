using AutoMapper;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.FinancialRequests.Dto;
using System.Linq;

namespace BLL.Workflow
{
    public class AutoMapping : Profile
    {
        public AutoMapping()
        {
            CreateMap<WfRequestType, WfRequestTypeModel>();
            CreateMap<RequestSearchDto, RequestSearchModel>();
            CreateMap<EmailNotificationLog, EmailNotificationLogDto>();
            CreateMap<WfMasterRequestsSignature, WfMasterRequestsSignatureDto>();
            CreateMap<WfMasterRequest, WfMasterRequestDto>()
                .ForMember(d => d.EmployeeName, o => o.MapFrom(s => s.EmployeeCodeNavigation.EmployeeName))
                .ForMember(d => d.SectionName, o => o.MapFrom(s => s.EmployeeCodeNavigation.SectionCodeNavigation.SectionName))
                .ForMember(d => d.PositionName, o => o.MapFrom(s => s.EmployeeCodeNavigation.PositionCodeNavigation.PositionName))
                .ForMember(d => d.LocationName, o => o.MapFrom(s => s.EmployeeCodeNavigation.LocationCodeNavigation.LocationName))
                .ForMember(d => d.WfMasterRequestsSignatures, o => o.MapFrom(s => s.WfMasterRequestsSignatures.OrderBy(p => p.StepNumber)));
            CreateMap<WfMasterRequestSaveDto, WfMasterRequest>();
            CreateMap<WfMasterRequestDto, WfMasterRequest>().IncludeBase<WfMasterRequestSaveDto, WfMasterRequest>()
                .ForMember(d => d.WfMasterRequestsSignatures, o => o.Ignore());

            CreateMap<GeneralsRequest, GeneralRequestDto>()
                .ForMember(d => d.GeneralRequestTypeName, o => o.MapFrom(s => s.GeneralRequestTypeCodeNavigation.GeneralRequestTypeName));
            CreateMap<GeneralRequestDto, GeneralsRequest>();
            CreateMap<WfGeneralRequestSaveDto, WfMasterRequest>().IncludeBase<WfMasterRequestSaveDto, WfMasterRequest>();

            CreateMap<WfMasterRequest, PermissionRequestDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>().IncludeMembers(s => s.PermissionRequestNavigations);
            CreateMap<WfMasterRequest, PermissionRequestSignatureGridDto>().IncludeBase<WfMasterRequest, PermissionRequestDto>();
            CreateMap<PermissionRequest, PermissionRequestDto>(MemberList.None);
            CreateMap<PermissionRequestDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>()
                .ForMember(d => d.PermissionRequestNavigations, o => o.MapFrom(s => s));
            CreateMap<PermissionRequestDto, PermissionRequest>();
            CreateMap<WfMasterRequestsSignature, PermissionRequestSignatureDto>();

            CreateMap<WfMasterRequest, OverTimeRequestDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>().IncludeMembers(s => s.OverTimeRequestNavigations);
            CreateMap<WfMasterRequest, OverTimeRequestSignatureGridDto>().IncludeBase<WfMasterRequest, OverTimeRequestDto>();
            CreateMap<WfMasterRequest, OverTimeFinalSigDetailsDto>().IncludeBase<WfMasterRequest, OverTimeRequestDto>()
                .ForMember(d => d.FinalSignatures, o => o.MapFrom(s => s.OverTimeRequestNavigations.FinalSignatures.OrderBy(p => p.StepNumber)));
            CreateMap<OverTimeRequest, OverTimeRequestDto>(MemberList.None)
                .ForMember(d => d.OvertimeTypeName, o => o.MapFrom(s => s.OvertimeTypeNavigation.Name))
                .ForMember(d => d.CostCenterName, o => o.MapFrom(s => s.CostCenterNavigation.Name));
            CreateMap<OverTimeRequestDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>()
                .ForMember(d => d.OverTimeRequestNavigations, o => o.MapFrom(s => s));
            CreateMap<OverTimeRequestDto, OverTimeRequest>();
            CreateMap<WfMasterRequestsSignature, OverTimeRequestSignatureDto>();
            CreateMap<OverTimeRequestFinalSignature, OverTimeRequestFinalSignatureDto>();

            CreateMap<WfMasterRequest, PenaltyRequestDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>().IncludeMembers(s => s.PenaltyRequestNavigations);
            CreateMap<WfMasterRequest, PenaltyRequestSignatureGridDto>().IncludeBase<WfMasterRequest, PenaltyRequestDto>();
            CreateMap<PenaltyRequest, PenaltyRequestDto>(MemberList.None).ForMember(d => d.PenaltyTypeName, o => o.MapFrom(s => s.PenaltyTypeNavigation.Name));
            CreateMap<PenaltyRequestDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>()
                .ForMember(d => d.PenaltyRequestNavigations, o => o.MapFrom(s => s));
            CreateMap<PenaltyRequestDto, PenaltyRequest>();
            CreateMap<WfMasterRequestsSignature, PenaltyRequestSignatureDto>();

            CreateMap<WfMasterRequest, PromotionRequestDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>().IncludeMembers(s => s.PromotionRequestNavigations);
            CreateMap<WfMasterRequest, PromotionRequestSignatureGridDto>().IncludeBase<WfMasterRequest, PromotionRequestDto>();
            CreateMap<PromotionRequest, PromotionRequestDto>(MemberList.None)
                .ForMember(d => d.NewPositionName, o => o.MapFrom(s => s.NewPositionNavigation.PositionName))
                .ForMember(d => d.PromotionReasonName, o => o.MapFrom(s => s.PromotionReasonNavigation.Name));
            CreateMap<PromotionRequestDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>()
                .ForMember(d => d.PromotionRequestNavigations, o => o.MapFrom(s => s));
            CreateMap<PromotionRequestDto, PromotionRequest>();
            CreateMap<WfMasterRequestsSignature, PromotionRequestSignatureDto>();
            CreateMap<BandSalary, BandSalaryDto>();
        }
    }
}
