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

            CreateMap<WfMasterRequest, WfMedicalInquiryRequestOutPutDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<WfMasterRequest, WfMedicalInquiryRequestOutPutGridDto>().IncludeBase<WfMasterRequest, WfMedicalInquiryRequestOutPutDto>();
            CreateMap<MedicalInquiryRequest, MedicalInquiryRequestDto>().ReverseMap();
            CreateMap<WfMedicalInquiryContractRequestSaveDto, WfMasterRequest>().IncludeBase<WfMasterRequestSaveDto, WfMasterRequest>();

            CreateMap<WfMasterRequest, WfMedicalInsuranceRequestOutPutDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<WfMasterRequest, MedicalInsuranceRequestOutPutGridDto>().IncludeBase<WfMasterRequest, WfMedicalInsuranceRequestOutPutDto>();
            CreateMap<MedicalInsuranceRequest, MedicalInsuranceRequestDto>()
                .ForMember(d => d.MedicalInsuranceRelationName, o => o.MapFrom(s => s.MedicalInsuranceRelationNavigation.Name));
            CreateMap<MedicalInsuranceRequestDto, MedicalInsuranceRequest>();
            CreateMap<WfMedicalInsuranceRequestSaveDto, WfMasterRequest>().IncludeBase<WfMasterRequestSaveDto, WfMasterRequest>();

            CreateMap<WfMasterRequest, WfResidenceRequestOutPutDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<ResidenceRequest, ResidenceRequestDto>()
                .ForMember(d => d.ResidenceTypeName, o => o.MapFrom(s => s.ResidenceTypeNavigation.Name))
                .ForMember(d => d.TypeResidencyFeeName, o => o.MapFrom(s => s.TypeResidencyFeeNavigation.Name));
            CreateMap<ResidenceRequestDto, ResidenceRequest>();
            CreateMap<WfResidenceRequestSaveDto, WfMasterRequest>().IncludeBase<WfMasterRequestSaveDto, WfMasterRequest>();

            CreateMap<WfMasterRequest, AirTicketRequestDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>().IncludeMembers(s => s.AirTicketRequestNavigations);
            CreateMap<AirTicketRequest, AirTicketRequestDto>(MemberList.None).ForMember(d => d.AirlineName, o => o.MapFrom(s => s.AirlineNavigation.Name));
            CreateMap<AirTicketRequestDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>()
                .ForMember(d => d.AirTicketRequestNavigations, o => o.MapFrom(s => s));
            CreateMap<AirTicketRequestDto, AirTicketRequest>();
            CreateMap<AirTicketOffer, AirTicketOfferDto>().ForMember(d => d.AirlineName, o => o.MapFrom(s => s.AirlineNavigation.Name));
            CreateMap<AirTicketOffer, AirTicketOfferDetailsDto>().IncludeBase<AirTicketOffer, AirTicketOfferDto>().ForMember(d => d.AirTicketRequest, o => o.Ignore());
        }
    }
}
