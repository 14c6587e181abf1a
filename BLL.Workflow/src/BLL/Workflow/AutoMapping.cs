/*
 * Registers the AutoMapper maps between the workflow's entities and the DTOs its services read and
 * save: the master request, its signatures, each request type's detail, and the lookup lists. Most
 * request types use one of two helpers. FlatRequest is for DTOs derived from WfMasterRequestDto
 * whose detail fields sit flat beside the master's. NavigationRequest is for DTOs that hold the
 * detail in a navigation of the same name. Derived DTO maps chain IncludeBase back to the
 * WfMasterRequest and WfMasterRequestDto maps, so the employee names, ordered signatures and
 * ignored signature collection set there apply to them too. WorkflowAppService uses these maps
 * through its Mapper, for searches and paged results.
 */
using AutoMapper;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.General;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.Entities.RecruitRequests;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.General;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace BLL.Workflow
{
    /// <summary>
    /// All maps are registered while the constructor runs; the two private helpers below only add
    /// maps to this same profile.
    /// </summary>
    public class AutoMapping : Profile
    {
        public AutoMapping()
        {
            // Plain maps whose members are matched by name, with no custom members.
            CreateMap<WfRequestType, WfRequestTypeModel>();
            // WorkflowAppService.SearchModel maps through this, then overwrites SrchUserId with
            // the caller, so a user id sent in the search never survives.
            CreateMap<RequestSearchDto, RequestSearchModel>();
            CreateMap<EmailNotificationLog, EmailNotificationLogDto>();
            CreateMap<CircularsDecision, CircularsDecisionDto>();
            CreateMap<WfMasterRequestsSignature, WfMasterRequestsSignatureDto>();
            // Reading a request flattens the employee's name, section, position and location
            // through the navigation chain. It lists the signatures by StepNumber, so steps stored
            // as 3, 1, 2 come out as 1, 2, 3.
            CreateMap<WfMasterRequest, WfMasterRequestDto>()
                .ForMember(d => d.EmployeeName, o => o.MapFrom(s => s.EmployeeCodeNavigation.EmployeeName))
                .ForMember(d => d.SectionName, o => o.MapFrom(s => s.EmployeeCodeNavigation.SectionCodeNavigation.SectionName))
                .ForMember(d => d.PositionName, o => o.MapFrom(s => s.EmployeeCodeNavigation.PositionCodeNavigation.PositionName))
                .ForMember(d => d.LocationName, o => o.MapFrom(s => s.EmployeeCodeNavigation.LocationCodeNavigation.LocationName))
                .ForMember(d => d.WfMasterRequestsSignatures, o => o.MapFrom(s => s.WfMasterRequestsSignatures.OrderBy(p => p.StepNumber)));
            CreateMap<WfMasterRequestSaveDto, WfMasterRequest>();
            // The DTO-to-entity map reuses every save field of WfMasterRequestSaveDto but ignores
            // WfMasterRequestsSignatures, so mapping a DTO onto a request never writes signature
            // rows from it. Every map that names this one as base, including those made by both
            // helpers, inherits that.
            CreateMap<WfMasterRequestDto, WfMasterRequest>().IncludeBase<WfMasterRequestSaveDto, WfMasterRequest>()
                .ForMember(d => d.WfMasterRequestsSignatures, o => o.Ignore());

            // The type name comes from the general request type's navigation; the reverse map
            // below takes only the matching members.
            CreateMap<GeneralsRequest, GeneralRequestDto>()
                .ForMember(d => d.GeneralRequestTypeName, o => o.MapFrom(s => s.GeneralRequestTypeCodeNavigation.GeneralRequestTypeName));
            CreateMap<GeneralRequestDto, GeneralsRequest>();
            CreateMap<WfGeneralRequestSaveDto, WfMasterRequest>().IncludeBase<WfMasterRequestSaveDto, WfMasterRequest>();

            // Permission request is a flat DTO over PermissionRequestNavigations. Its signature
            // grid DTO adds to it by naming that map as base, so it gets the master fields and the
            // permission fields together.
            FlatRequest<PermissionRequestDto, PermissionRequest>(p => p.PermissionRequestNavigations);
            CreateMap<WfMasterRequest, PermissionRequestSignatureGridDto>().IncludeBase<WfMasterRequest, PermissionRequestDto>();
            CreateMap<WfMasterRequestsSignature, PermissionRequestSignatureDto>();

            // The read hook adds the reason's name to the detail-to-DTO map, which IncludeMembers
            // uses when reading the request.
            FlatRequest<ResignationRequestDto, ResignationRequest>(p => p.ResignationRequestNavigations,
                read => read.ForMember(d => d.ResignationReasonName, o => o.MapFrom(s => s.ResignationReasonNavigation.Name)));
            CreateMap<WfMasterRequest, ResignationRequestGridDto>().IncludeBase<WfMasterRequest, ResignationRequestDto>();
            CreateMap<WfMasterRequest, ResignationRequestSignatureGridDto>().IncludeBase<WfMasterRequest, ResignationRequestDto>();
            // Resignation and disclaimer signature DTOs can be filled either from the shared
            // signature DTO or straight from the signature entity.
            CreateMap<WfMasterRequestsSignatureDto, ResignationRequestSignatureDto>();
            CreateMap<WfMasterRequestsSignature, ResignationRequestSignatureDto>();
            CreateMap<WfMasterRequestsSignatureDto, DisclaimerSignatureDto>();
            CreateMap<WfMasterRequestsSignature, DisclaimerSignatureDto>();

            CreateMap<WfMasterRequest, WfBackToWorkRequestOutPutDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<WfBackToWorkRequestSaveDto, WfMasterRequest>().IncludeBase<WfMasterRequestSaveDto, WfMasterRequest>();
            // ReverseMap registers both directions by member name, so the detail row reads and
            // saves with the same members.
            CreateMap<BackToWorkRequest, BackToWorkRequestDto>().ReverseMap();

            CreateMap<ChangeEmployeeDataRequest, ChangeEmployeeDataRequestDto>().ReverseMap();

            // The introduction letter's output DTO builds on its save DTO's map, which the helper
            // chained to WfMasterRequestDto, so reading fills master and detail alike.
            NavigationRequest<WfIntroductionletterRequestSaveDto, IntroductionletterRequest, IntroductionletterRequestDto>();
            CreateMap<WfMasterRequest, WfIntroductionletterRequestOutPutDto>().IncludeBase<WfMasterRequest, WfIntroductionletterRequestSaveDto>();
            NavigationRequest<WfPrintBusinessCardRequestSaveDto, PrintBusinessCardRequest, PrintBusinessCardRequestDto>();
            CreateMap<WfMasterRequest, WfPrintBusinessCardRequestOutPutGridDto>().IncludeBase<WfMasterRequest, WfPrintBusinessCardRequestSaveDto>();
            NavigationRequest<WfMaintenancesRequestSaveDto, MaintenancesRequest, MaintenancesRequestDto>();
            NavigationRequest<WfVehiclesRequestSaveDto, VehiclesRequest, VehiclesRequestDto>();
            // Task-force employees are held as link rows but carried as a bare list of codes.
            // Reading takes each row's EmployeeCode. Saving builds a new TaskForceRequestEmployee
            // per code, so codes [4, 9] become two rows holding only EmployeeCode 4 and 9.
            NavigationRequest<WfTaskForceRequestSaveDto, TaskForceRequest, TaskForceRequestDto>(
                read => read.ForMember(d => d.EmployeeCodes, o => o.MapFrom(s => s.Employees.Select(p => p.EmployeeCode))),
                save => save.ForMember(d => d.Employees, o => o.MapFrom(s => s.EmployeeCodes.Select(p => new TaskForceRequestEmployee { EmployeeCode = p }))));

            // Combined vacation is a flat DTO; its detail lines map both ways through
            // CombinedVacationsRequestDetailDto.
            FlatRequest<CombinedVacationRequestDto, CombinedVacationRequest>(p => p.CombinedVacationRequestNavigations);
            CreateMap<CombinedVacationsRequestDetail, CombinedVacationsRequestDetailDto>().ReverseMap();
            CreateMap<WfMasterRequestsSignature, CombinedVacationRequestSignatureDto>();
            CreateMap<VacationConfig, CombinedVacationRequestConfigParameterDto>();
            CreateMap<VacationConfig, VacationSignatureConfigParameterDto>();
            CreateMap<VacationType, VacationTypeDto>();
            CreateMap<MissionPlace, MissionPlaceDto>();
            // A mission DTO can be poured into either a combined vacation or a permission DTO; for
            // the permission, FromDate becomes PermissionDate.
            CreateMap<MissionRequestDto, CombinedVacationRequestDto>();
            CreateMap<MissionRequestDto, PermissionRequestDto>().ForMember(d => d.PermissionDate, o => o.MapFrom(s => s.FromDate));
            // A mission is read from whichever detail the request has. When
            // CombinedVacationRequestNavigations is not null, the place comes from it, FromDate is
            // the earliest detail start and ToDate the latest end, so details 3–5 and 8–12 give 3
            // to 12. Otherwise both dates are the permission's PermissionDate. FromTime and ToTime
            // always come from the permission navigation.
            CreateMap<WfMasterRequest, MissionRequestDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>()
                .ForMember(d => d.MissionPlaceId, o => o.MapFrom(s => s.CombinedVacationRequestNavigations != null
                    ? s.CombinedVacationRequestNavigations.MissionPlaceId : s.PermissionRequestNavigations.MissionPlaceId))
                .ForMember(d => d.FromDate, o => o.MapFrom(s => s.CombinedVacationRequestNavigations != null
                    ? s.CombinedVacationRequestNavigations.CombinedVacationsRequestDetails.Min(p => p.FromDate) : s.PermissionRequestNavigations.PermissionDate))
                .ForMember(d => d.ToDate, o => o.MapFrom(s => s.CombinedVacationRequestNavigations != null
                    ? s.CombinedVacationRequestNavigations.CombinedVacationsRequestDetails.Max(p => p.ToDate) : s.PermissionRequestNavigations.PermissionDate))
                .ForMember(d => d.FromTime, o => o.MapFrom(s => s.PermissionRequestNavigations.FromTime))
                .ForMember(d => d.ToTime, o => o.MapFrom(s => s.PermissionRequestNavigations.ToTime));

            // Loan request is a flat DTO; loan types have a separate map for their details DTO.
            FlatRequest<LoanRequestDto, LoanRequest>(p => p.LoanRequestNavigations);
            CreateMap<LoanType, LoanTypeWithCustomDetialsDto>();
            NavigationRequest<WfBonusesRequestSaveDto, BonusesRequest, BonusesRequestDto>();
            // The bonuses grid DTO builds on the save DTO's map, so it carries the bonus detail
            // navigation besides the master fields.
            CreateMap<WfMasterRequest, BonusesRequestGridDto>().IncludeBase<WfMasterRequest, WfBonusesRequestSaveDto>();
            NavigationRequest<WfSocialCareRequestSaveDto, SocialCareRequest, SocialCareRequestDto>();

            // Basic-data lookups are mapped by name only.
            CreateMap<Location, LocationDto>();
            CreateMap<Section, SectionDto>();
            CreateMap<Position, PositionDto>();
            FlatRequest<NewEmployeesRequestDto, NewEmployeesRequest>(p => p.NewEmployeesRequestNavigations);
            NavigationRequest<WfNewJobRequestSaveDto, NewJobRequest, NewJobRequestDto>();
            NavigationRequest<WfRenewContractRequestSaveDto, RenewContractRequest, RenewContractRequestDto>();
            NavigationRequest<WfTransferRequestSaveDto, TransferRequest, TransferRequestDto>();
            // The transfer grid chains three deep: grid, then output, then save DTO, then
            // WfMasterRequestDto. Each level adds its own members.
            CreateMap<WfMasterRequest, WfTransferRequestOutPutDto>().IncludeBase<WfMasterRequest, WfTransferRequestSaveDto>();
            CreateMap<WfMasterRequest, TransferRequestOutPutGridDto>().IncludeBase<WfMasterRequest, WfTransferRequestOutPutDto>();

            CreateMap<WfMasterRequest, WfMedicalInquiryRequestOutPutDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            // The medical inquiry grid stacks on the output DTO, which stacks on
            // WfMasterRequestDto.
            CreateMap<WfMasterRequest, WfMedicalInquiryRequestOutPutGridDto>().IncludeBase<WfMasterRequest, WfMedicalInquiryRequestOutPutDto>();
            CreateMap<MedicalInquiryRequest, MedicalInquiryRequestDto>().ReverseMap();
            CreateMap<WfMedicalInquiryContractRequestSaveDto, WfMasterRequest>().IncludeBase<WfMasterRequestSaveDto, WfMasterRequest>();

            CreateMap<WfMasterRequest, WfMedicalInsuranceRequestOutPutDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<WfMasterRequest, MedicalInsuranceRequestOutPutGridDto>().IncludeBase<WfMasterRequest, WfMedicalInsuranceRequestOutPutDto>();
            // The relation's display name is read from its navigation's Name; the reverse map
            // below only copies same-named members back.
            CreateMap<MedicalInsuranceRequest, MedicalInsuranceRequestDto>()
                .ForMember(d => d.MedicalInsuranceRelationName, o => o.MapFrom(s => s.MedicalInsuranceRelationNavigation.Name));
            CreateMap<MedicalInsuranceRequestDto, MedicalInsuranceRequest>();
            CreateMap<WfMedicalInsuranceRequestSaveDto, WfMasterRequest>().IncludeBase<WfMasterRequestSaveDto, WfMasterRequest>();

            CreateMap<WfMasterRequest, WfResidenceRequestOutPutDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            // Both display names come from lookup navigations, while the save map copies only the
            // stored members.
            CreateMap<ResidenceRequest, ResidenceRequestDto>()
                .ForMember(d => d.ResidenceTypeName, o => o.MapFrom(s => s.ResidenceTypeNavigation.Name))
                .ForMember(d => d.TypeResidencyFeeName, o => o.MapFrom(s => s.TypeResidencyFeeNavigation.Name));
            CreateMap<ResidenceRequestDto, ResidenceRequest>();
            CreateMap<WfResidenceRequestSaveDto, WfMasterRequest>().IncludeBase<WfMasterRequestSaveDto, WfMasterRequest>();

            // Air ticket is a flat DTO whose read hook adds the airline name from the detail's
            // airline navigation.
            FlatRequest<AirTicketRequestDto, AirTicketRequest>(p => p.AirTicketRequestNavigations,
                read => read.ForMember(d => d.AirlineName, o => o.MapFrom(s => s.AirlineNavigation.Name)));
            CreateMap<AirTicketOffer, AirTicketOfferDto>().ForMember(d => d.AirlineName, o => o.MapFrom(s => s.AirlineNavigation.Name));
            // The offer details DTO reuses the offer map, including the airline name, and leaves
            // AirTicketRequest unset.
            CreateMap<AirTicketOffer, AirTicketOfferDetailsDto>().IncludeBase<AirTicketOffer, AirTicketOfferDto>().ForMember(d => d.AirTicketRequest, o => o.Ignore());

            // Overtime reads both its type name and cost centre name from the detail's
            // navigations.
            FlatRequest<OverTimeRequestDto, OverTimeRequest>(p => p.OverTimeRequestNavigations,
                read => read.ForMember(d => d.OvertimeTypeName, o => o.MapFrom(s => s.OvertimeTypeNavigation.Name))
                    .ForMember(d => d.CostCenterName, o => o.MapFrom(s => s.CostCenterNavigation.Name)));
            CreateMap<WfMasterRequest, OverTimeRequestSignatureGridDto>().IncludeBase<WfMasterRequest, OverTimeRequestDto>();
            // Final signatures come from the overtime detail, ordered by StepNumber like the
            // master's own signatures.
            CreateMap<WfMasterRequest, OverTimeFinalSigDetailsDto>().IncludeBase<WfMasterRequest, OverTimeRequestDto>()
                .ForMember(d => d.FinalSignatures, o => o.MapFrom(s => s.OverTimeRequestNavigations.FinalSignatures.OrderBy(p => p.StepNumber)));
            CreateMap<WfMasterRequestsSignature, OverTimeRequestSignatureDto>();
            CreateMap<OverTimeRequestFinalSignature, OverTimeRequestFinalSignatureDto>();

            // Penalty request is a flat DTO whose read hook adds the penalty type name.
            FlatRequest<PenaltyRequestDto, PenaltyRequest>(p => p.PenaltyRequestNavigations,
                read => read.ForMember(d => d.PenaltyTypeName, o => o.MapFrom(s => s.PenaltyTypeNavigation.Name)));
            CreateMap<WfMasterRequest, PenaltyRequestSignatureGridDto>().IncludeBase<WfMasterRequest, PenaltyRequestDto>();
            CreateMap<WfMasterRequestsSignature, PenaltyRequestSignatureDto>();

            // Promotion reads the new position's PositionName and the reason's Name from the
            // detail's navigations.
            FlatRequest<PromotionRequestDto, PromotionRequest>(p => p.PromotionRequestNavigations,
                read => read.ForMember(d => d.NewPositionName, o => o.MapFrom(s => s.NewPositionNavigation.PositionName))
                    .ForMember(d => d.PromotionReasonName, o => o.MapFrom(s => s.PromotionReasonNavigation.Name)));
            CreateMap<WfMasterRequest, PromotionRequestSignatureGridDto>().IncludeBase<WfMasterRequest, PromotionRequestDto>();
            CreateMap<WfMasterRequestsSignature, PromotionRequestSignatureDto>();
            CreateMap<BandSalary, BandSalaryDto>();

            // The finger area name is read from its navigation; saving copies back only stored
            // members.
            CreateMap<FingerAreaEmployeeRequest, FingerAreaEmployeeRequestDto>()
                .ForMember(d => d.FingerAreaName, o => o.MapFrom(s => s.FingerAreaNavigation.Name));
            CreateMap<FingerAreaEmployeeRequestDto, FingerAreaEmployeeRequest>();
            CreateMap<WfMasterRequest, FingerAreaEmpDataSignatureDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            // A check point log shows the employee's name and the finger area name, each read
            // through its navigation.
            CreateMap<FingerAreaCheckPointLog, FingerAreaCheckPointLogDto>()
                .ForMember(d => d.EmployeeName, o => o.MapFrom(s => s.EmployeeCodeNavigation.EmployeeName))
                .ForMember(d => d.FingerAreaName, o => o.MapFrom(s => s.FingerAreaNavigation.Name));
            CreateMap<FingerAreaCheckPointLogDto, FingerAreaCheckPointLog>();
            // The project and unit names are read from their navigations.
            CreateMap<FingerAreaLogInProject, FingerAreaLogInProjectDto>()
                .ForMember(d => d.FingerAreaProjectName, o => o.MapFrom(s => s.FingerAreaProjectNavigation.Name))
                .ForMember(d => d.FingerAreaUnitName, o => o.MapFrom(s => s.FingerAreaUnitNavigation.Name));
            CreateMap<FingerAreaLogInProjectDto, FingerAreaLogInProject>();

            CreateMap<FinancialPaymentRequestItem, FinancialPaymentRequestDto>();
            // Saving never copies FinancialPaymentRequestItemId from the DTO, so mapping onto an
            // existing item keeps its key.
            CreateMap<FinancialPaymentRequestDto, FinancialPaymentRequestItem>().ForMember(d => d.FinancialPaymentRequestItemId, o => o.Ignore());
            // The payment save DTO is also read from a request, and the output and grid DTOs stack
            // on it. Saving goes through the WfMasterRequestDto base, so signatures are ignored
            // there too.
            CreateMap<WfMasterRequest, WfFinancialPaymentRequestSaveDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<WfMasterRequest, WfFinancialPaymentRequestOutPutDto>().IncludeBase<WfMasterRequest, WfFinancialPaymentRequestSaveDto>();
            CreateMap<WfMasterRequest, WfFinancialPaymentRequestOutPutGridDto>().IncludeBase<WfMasterRequest, WfFinancialPaymentRequestOutPutDto>();
            CreateMap<WfFinancialPaymentRequestSaveDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>();

            CreateMap<FinancialPaymentHrRequestDetail, FinancialPaymentHrRequestDetailDto>();
            // As with payment items, the detail's id is never taken from the DTO.
            CreateMap<FinancialPaymentHrRequestDetailDto, FinancialPaymentHrRequestDetail>().ForMember(d => d.FinancialPaymentHrRequestDetailId, o => o.Ignore());
            CreateMap<WfMasterRequest, FinancialPaymentHrRequestDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<WfMasterRequest, FinancialPaymentHrRequestOutPutGridDto>().IncludeBase<WfMasterRequest, FinancialPaymentHrRequestDto>();
            // The HR payment save DTO maps back through the WfMasterRequestDto base, so signature
            // rows are left untouched.
            CreateMap<WfFinancialPaymentHrRequestSaveDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>();

            FlatRequest<FingerPrintRequestDto, FingerPrintRequest>(p => p.FingerPrintRequestNavigations);

            FlatRequest<ChangeDayoffRequestDto, ChangeDayoffRequest>(p => p.ChangeDayoffRequestNavigations);
            // The day-off grid DTO stacks on the flat change-day-off map, getting master and
            // detail fields together.
            CreateMap<WfMasterRequest, ChangeDayOffRequestGridDto>().IncludeBase<WfMasterRequest, ChangeDayoffRequestDto>();

            FlatRequest<CompensationRequestForADayOfRestDto, CompensationRequestForADayOfRest>(p => p.CompensationRequestForADayOfRestNavigations);
            CreateMap<WfMasterRequestsSignature, CompensationRequestForADayOfRestSignatureDto>();
            // Compensation final signatures map onto the shared WfMasterRequestsSignatureDto as
            // well as their own final signature DTO.
            CreateMap<CompensationRequestFinalSignature, WfMasterRequestsSignatureDto>();
            CreateMap<CompensationRequestFinalSignature, CompensationRequestFinalDayRestSignatureDto>();
        }

        /// <summary>A request type whose DTO carries its detail fields flat beside the master's; read adds to the detail's mapping onto the DTO.</summary>
        private void FlatRequest<TDto, TDetail>(Expression<Func<WfMasterRequest, TDetail>> detail, Action<IMappingExpression<TDetail, TDto>> read = null)
            where TDto : WfMasterRequestDto where TDetail : class
        {
            // Reading fills the shared master fields first. IncludeMembers then pulls same-named
            // members from the detail navigation through the TDetail-to-TDto map below. The lambda
            // is rebuilt around the same body and parameter to fit IncludeMembers'
            // object-returning signature. This works because TDetail is a class, so its body is
            // reference-assignable to object.
            CreateMap<WfMasterRequest, TDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>()
                .IncludeMembers(Expression.Lambda<Func<WfMasterRequest, object>>(detail.Body, detail.Parameters));
            // MemberList.None turns off the unmapped-member check for this map, because the DTO's
            // master members are filled by the master map, not by the detail.
            var readMap = CreateMap<TDetail, TDto>(MemberList.None);
            read?.Invoke(readMap);
            // Saving sends the whole DTO into the detail navigation through the TDto-to-TDetail
            // map. One flat DTO thus fills both the master, through the WfMasterRequestDto base
            // with signatures ignored, and its detail row.
            CreateMap<TDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>().ForMember(detail, o => o.MapFrom(s => s));
            CreateMap<TDto, TDetail>();
        }

        /// <summary>A request type whose DTO carries its detail (a row or lines) in the navigation named as the master's; read and save add to the detail's mappings.</summary>
        private void NavigationRequest<TDto, TDetail, TDetailDto>(Action<IMappingExpression<TDetail, TDetailDto>> read = null, Action<IMappingExpression<TDetailDto, TDetail>> save = null)
            where TDto : WfMasterRequestDto
        {
            // Both directions only chain to the shared master maps. AutoMapper matches the DTO's
            // detail navigation by name and maps it with the detail pair registered next.
            CreateMap<WfMasterRequest, TDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<TDto, WfMasterRequest>().IncludeBase<WfMasterRequestDto, WfMasterRequest>();
            var readMap = CreateMap<TDetail, TDetailDto>();
            var saveMap = CreateMap<TDetailDto, TDetail>();
            // Each hook gets only its own map, so read customises reading alone and save
            // customises saving alone, as the task-force employee codes do.
            read?.Invoke(readMap);
            save?.Invoke(saveMap);
        }
    }
}
