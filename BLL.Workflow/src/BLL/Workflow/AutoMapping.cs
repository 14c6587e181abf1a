using AutoMapper;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.Entities.RecruitRequests;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using System;
using System.Linq;
using System.Linq.Expressions;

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

            FlatRequest<LoanRequestDto, LoanRequest>(p => p.LoanRequestNavigations);
            CreateMap<LoanType, LoanTypeWithCustomDetialsDto>();
            NavigationRequest<WfBonusesRequestSaveDto, BonusesRequest, BonusesRequestDto>();
            CreateMap<WfMasterRequest, BonusesRequestGridDto>().IncludeBase<WfMasterRequest, WfBonusesRequestSaveDto>();
            NavigationRequest<WfSocialCareRequestSaveDto, SocialCareRequest, SocialCareRequestDto>();

            CreateMap<Location, LocationDto>();
            CreateMap<Section, SectionDto>();
            CreateMap<Position, PositionDto>();
            FlatRequest<NewEmployeesRequestDto, NewEmployeesRequest>(p => p.NewEmployeesRequestNavigations);
            NavigationRequest<WfNewJobRequestSaveDto, NewJobRequest, NewJobRequestDto>();
            NavigationRequest<WfRenewContractRequestSaveDto, RenewContractRequest, RenewContractRequestDto>();
            NavigationRequest<WfTransferRequestSaveDto, TransferRequest, TransferRequestDto>();
            CreateMap<WfMasterRequest, WfTransferRequestOutPutDto>().IncludeBase<WfMasterRequest, WfTransferRequestSaveDto>();
            CreateMap<WfMasterRequest, TransferRequestOutPutGridDto>().IncludeBase<WfMasterRequest, WfTransferRequestOutPutDto>();
        }

        /// <summary>A request type whose DTO carries its detail fields flat beside the master's.</summary>
        private void FlatRequest<TDto, TDetail>(Expression<Func<WfMasterRequest, TDetail>> detail) where TDto : WfMasterRequestDto where TDetail : class
        {
            CreateMap<WfMasterRequest, TDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>()
                .IncludeMembers(Expression.Lambda<Func<WfMasterRequest, object>>(detail.Body, detail.Parameters));
            CreateMap<TDetail, TDto>(MemberList.None);
            CreateMap<TDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>().ForMember(detail, o => o.MapFrom(s => s));
            CreateMap<TDto, TDetail>();
        }

        /// <summary>A request type whose DTO carries its detail (a row or lines) in the navigation named as the master's.</summary>
        private void NavigationRequest<TDto, TDetail, TDetailDto>() where TDto : WfMasterRequestDto
        {
            CreateMap<WfMasterRequest, TDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<TDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>();
            CreateMap<TDetail, TDetailDto>().ReverseMap();
        }
    }
}
