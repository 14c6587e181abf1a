/*
 * Serves air ticket requests through the shared request base class: it lists, finds and saves them
 * under the air ticket request type code. Reads go through a repository that also loads each
 * request's ticket detail and airline. Edits copy the changed ticket detail onto the stored one.
 * Lookups are computed synchronously and returned as completed tasks.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class AirTicketRequestAppService : RequestAppService<AirTicketRequestDto>, IAirTicketRequestAppService
    {
        public AirTicketRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.AirTicketRequest;
        /// <summary>
        /// Repo and Requests give the same repository with the same includes, so base class reads
        /// and GetConsumedAirTicketRequest both see the ticket detail.
        /// </summary>
        protected override IRequestRepo Repo => Requests;

        /// <summary>
        /// Evaluated on each access, and loads AirTicketRequestNavigations and its
        /// AirlineNavigation along with each request.
        /// </summary>
        private RequestRepo Requests => UnitOfWork.Requests(p => p.AirTicketRequestNavigations, p => p.AirTicketRequestNavigations.AirlineNavigation);

        /// <summary>
        /// Updates only the air ticket detail of the stored request, taking its values from the
        /// changed request.
        /// </summary>
        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.AirTicketRequestNavigations, changed.AirTicketRequestNavigations);

        public PagingResult<AirTicketRequestDto> GetAll(RequestSearchDto search) => Search<AirTicketRequestDto>(search);

        public Task<AirTicketRequestDto> GetDetails(long id) => Task.FromResult(FindDetails<AirTicketRequestDto>(id));

        public Task<AirTicketRequestDto> GetById(long id) => Task.FromResult(Find<AirTicketRequestDto>(id));

        public Task SaveAirTicketRequest(AirTicketRequestDto value, long id) => Save(value, id);

        /// <summary>The employee's approved tickets for trips from ticketFromDate on.</summary>
        public List<AirTicketRequestDto> GetConsumedAirTicketRequest(int employeeCode, DateTime ticketFromDate)
            => Mapper.Map<List<AirTicketRequestDto>>(Requests.GetMasterRequestByRequestType(RequestTypeCode)
                .Where(p => p.EmployeeCode == employeeCode && p.RequestStatus == WorkflowStatus.Approved && p.AirTicketRequestNavigations.TravelDate >= ticketFromDate)
                .OrderBy(p => p.AirTicketRequestNavigations.TravelDate).ToList());
    }
}
