/*
 * Residence permit requests: filing and editing through the request base, searches, lookups of
 * residence and fee types, and the list of employees a request may concern. Whether the chosen
 * residence type is a renewal decides three things: whether the track's over-budget steps apply,
 * which employees are offered (permit holders for a renewal, non-holders for an issue), and which
 * employee track is fetched from the injected track service. IsRenewal queries ResidenceType on
 * every call and throws when the type id is unknown.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using BLL.Workflow._IAppServices.BasicData;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.BasicData.Dto;
using SharedKernel.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class ResidenceRequestAppService : RequestAppService<WfResidenceRequestSaveDto>, IResidenceRequestAppService
    {
        /// <summary>
        /// The employee track service, used here only by GetTrackForResidenceType.
        /// </summary>
        private readonly IWfEmployeeTrackAppService _tracks;

        public ResidenceRequestAppService(IUnitOfWork unitOfWork, IMapper mapper, IWfEmployeeTrackAppService tracks) : base(unitOfWork, mapper)
            => _tracks = tracks;

        protected override int RequestTypeCode => RequestTypes.ResidenceRequest;
        /// <summary>
        /// Includes the residence detail together with its residence type and fee type.
        /// </summary>
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.ResidenceRequestNavigations,
            p => p.ResidenceRequestNavigations.ResidenceTypeNavigation, p => p.ResidenceRequestNavigations.TypeResidencyFeeNavigation);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.ResidenceRequestNavigations, changed.ResidenceRequestNavigations);

        /// <summary>Issuing a new permit, unlike a renewal, adds the track's over-budget steps.</summary>
        protected override bool IsOverloadBudget(WfResidenceRequestSaveDto dto) => !IsRenewal(dto.ResidenceRequestNavigations?.ResidenceTypeId ?? 0);

        /// <summary>
        /// IsRenewal is projected to bool? so that a missing row gives null from FirstOrDefault
        /// instead of false, and the ?? turns that null into a BusinessException. Without the cast,
        /// an unknown type would read as an issue. IsOverloadBudget passes 0 when the DTO has no
        /// residence detail, so the result then depends on the type row with id 0.
        /// </summary>
        private bool IsRenewal(int residenceTypeCode)
            => UnitOfWork.Query<ResidenceType>().Where(p => p.Id == residenceTypeCode).Select(p => (bool?)p.IsRenewal).FirstOrDefault()
                ?? throw new BusinessException("The residence type was not found.");

        public PagingResult<WfResidenceRequestOutPutDto> GetAll(RequestSearchDto search) => Search<WfResidenceRequestOutPutDto>(search);

        public Task<WfResidenceRequestOutPutDto> GetDetails(long id) => Task.FromResult(FindDetails<WfResidenceRequestOutPutDto>(id));

        public WfResidenceRequestOutPutDto GetWithOutSigById(long id) => FindWithOutSig<WfResidenceRequestOutPutDto>(id);

        public Task<WfResidenceRequestOutPutDto> GetById(long id) => Task.FromResult(Find<WfResidenceRequestOutPutDto>(id));

        /// <summary>
        /// The employees of the division (the caller's own section when none is given) whom a request of the type concerns:
        /// for a renewal those holding a permit, soonest to expire first; for an issue those holding none.
        /// </summary>
        public List<EmployeeResidenceDto> GetEmployeeByDivisionAndResidenceType(int userCode, SearchEmployeeResidenceDto search)
        {
            // When DivisionCode is null, the caller's own section is used. If the user has no
            // employee row, FirstOrDefault yields the default section value and the filter
            // compares against that.
            var division = search.DivisionCode ?? UnitOfWork.Query<Employee>().Where(p => p.UserCode == userCode).Select(p => p.SectionCode).FirstOrDefault();
            // An unknown residence type throws here, before any employee query runs.
            var renewal = IsRenewal(search.ResidenceTypeId);
            // This is a left join: each employee is paired with each of their residence rows, or
            // with null when they have none. The where clause keeps rows whose presence matches
            // renewal, so a renewal keeps only holders and an issue keeps only non-holders. An
            // employee with two residence rows appears twice for a renewal.
            return (from employee in UnitOfWork.Query<Employee>().Where(p => p.SectionCode == division)
                    join held in UnitOfWork.Query<EmployeeResidence>() on employee.EmployeeCode equals held.EmployeeCode into residences
                    from residence in residences.DefaultIfEmpty()
                    where (residence != null) == renewal
                    orderby residence.ExpiryDate, employee.EmployeeCode
                    select new EmployeeResidenceDto
                    {
                        // For issue rows ResidenceNumber and ExpiryDate come out null; the cast to
                        // DateTime? lets the projection carry that null.
                        EmployeeCode = employee.EmployeeCode,
                        EmployeeName = employee.EmployeeName,
                        ResidenceNumber = residence.ResidenceNumber,
                        ExpiryDate = (DateTime?)residence.ExpiryDate
                    }).ToList();
        }

        public List<ResidenceTypeDto> GetResidenceType() => Lookup<ResidenceType, ResidenceTypeDto>();

        public List<TypeResidencyFeeDto> GetTypeResidencyFee() => Lookup<TypeResidencyFee, TypeResidencyFeeDto>();

        /// <summary>
        /// The flag passed is !IsRenewal, the same value IsOverloadBudget gives a filed request, so
        /// the track shown before filing and the filed request agree on the over-budget steps.
        /// </summary>
        public WfEmpTrackGetCustomDto GetTrackForResidenceType(int employeeCode, int residenceTypeCode)
            => _tracks.GetEmployeeTrack(employeeCode, RequestTypeCode, !IsRenewal(residenceTypeCode));
    }
}
