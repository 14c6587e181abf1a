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

            CreateMap<FingerAreaEmployeeRequest, FingerAreaEmployeeRequestDto>()
                .ForMember(d => d.FingerAreaName, o => o.MapFrom(s => s.FingerAreaNavigation.Name));
            CreateMap<FingerAreaEmployeeRequestDto, FingerAreaEmployeeRequest>();
            CreateMap<WfMasterRequest, FingerAreaEmpDataSignatureDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<FingerAreaCheckPointLog, FingerAreaCheckPointLogDto>()
                .ForMember(d => d.EmployeeName, o => o.MapFrom(s => s.EmployeeCodeNavigation.EmployeeName))
                .ForMember(d => d.FingerAreaName, o => o.MapFrom(s => s.FingerAreaNavigation.Name));
            CreateMap<FingerAreaCheckPointLogDto, FingerAreaCheckPointLog>();
            CreateMap<FingerAreaLogInProject, FingerAreaLogInProjectDto>()
                .ForMember(d => d.FingerAreaProjectName, o => o.MapFrom(s => s.FingerAreaProjectNavigation.Name))
                .ForMember(d => d.FingerAreaUnitName, o => o.MapFrom(s => s.FingerAreaUnitNavigation.Name));
            CreateMap<FingerAreaLogInProjectDto, FingerAreaLogInProject>();

            CreateMap<FinancialPaymentRequestItem, FinancialPaymentRequestDto>();
            CreateMap<FinancialPaymentRequestDto, FinancialPaymentRequestItem>().ForMember(d => d.FinancialPaymentRequestItemId, o => o.Ignore());
            CreateMap<WfMasterRequest, WfFinancialPaymentRequestSaveDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<WfMasterRequest, WfFinancialPaymentRequestOutPutDto>().IncludeBase<WfMasterRequest, WfFinancialPaymentRequestSaveDto>();
            CreateMap<WfMasterRequest, WfFinancialPaymentRequestOutPutGridDto>().IncludeBase<WfMasterRequest, WfFinancialPaymentRequestOutPutDto>();
            CreateMap<WfFinancialPaymentRequestSaveDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>();

            CreateMap<FinancialPaymentHrRequestDetail, FinancialPaymentHrRequestDetailDto>();
            CreateMap<FinancialPaymentHrRequestDetailDto, FinancialPaymentHrRequestDetail>().ForMember(d => d.FinancialPaymentHrRequestDetailId, o => o.Ignore());
            CreateMap<WfMasterRequest, FinancialPaymentHrRequestDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<WfMasterRequest, FinancialPaymentHrRequestOutPutGridDto>().IncludeBase<WfMasterRequest, FinancialPaymentHrRequestDto>();
            CreateMap<WfFinancialPaymentHrRequestSaveDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>();
        }
    }
}
