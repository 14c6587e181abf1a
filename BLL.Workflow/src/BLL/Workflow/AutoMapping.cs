using AutoMapper;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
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

            CreateMap<WfMasterRequest, FingerPrintRequestDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>().IncludeMembers(s => s.FingerPrintRequestNavigations);
            CreateMap<FingerPrintRequest, FingerPrintRequestDto>(MemberList.None);
            CreateMap<FingerPrintRequestDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>()
                .ForMember(d => d.FingerPrintRequestNavigations, o => o.MapFrom(s => s));
            CreateMap<FingerPrintRequestDto, FingerPrintRequest>();

            CreateMap<WfMasterRequest, ChangeDayoffRequestDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>().IncludeMembers(s => s.ChangeDayoffRequestNavigations);
            CreateMap<WfMasterRequest, ChangeDayOffRequestGridDto>().IncludeBase<WfMasterRequest, ChangeDayoffRequestDto>();
            CreateMap<ChangeDayoffRequest, ChangeDayoffRequestDto>(MemberList.None);
            CreateMap<ChangeDayoffRequestDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>()
                .ForMember(d => d.ChangeDayoffRequestNavigations, o => o.MapFrom(s => s));
            CreateMap<ChangeDayoffRequestDto, ChangeDayoffRequest>();

            CreateMap<WfMasterRequest, CompensationRequestForADayOfRestDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>()
                .IncludeMembers(s => s.CompensationRequestForADayOfRestNavigations);
            CreateMap<CompensationRequestForADayOfRest, CompensationRequestForADayOfRestDto>(MemberList.None);
            CreateMap<CompensationRequestForADayOfRestDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>()
                .ForMember(d => d.CompensationRequestForADayOfRestNavigations, o => o.MapFrom(s => s));
            CreateMap<CompensationRequestForADayOfRestDto, CompensationRequestForADayOfRest>()
                .ForMember(d => d.FinalSignatures, o => o.Ignore());
            CreateMap<WfMasterRequestsSignature, CompensationRequestForADayOfRestSignatureDto>();
            CreateMap<CompensationRequestFinalSignature, WfMasterRequestsSignatureDto>();
            CreateMap<CompensationRequestFinalSignature, CompensationRequestFinalDayRestSignatureDto>();
        }
    }
}
