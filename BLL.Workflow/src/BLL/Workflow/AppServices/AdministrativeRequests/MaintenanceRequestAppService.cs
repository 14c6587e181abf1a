/*
 * Serves maintenance requests entirely through the generic detail request base class. It supplies
 * the request type code, a repository that loads each request's maintenance detail with its
 * maintenance type, and Detail, which takes that detail off a request. Reads and saves both use
 * WfMaintenancesRequestSaveDto.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.IRepositories;
using Models.Workflow.AdministrativeRequests.Dto;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class MaintenanceRequestAppService : DetailRequestAppService<WfMaintenancesRequestSaveDto, WfMaintenancesRequestSaveDto, MaintenancesRequest>, IMaintenanceRequestAppService
    {
        public MaintenanceRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.MaintenanceRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.MaintenancesRequestNavigations.MaintenanceType);
        protected override MaintenancesRequest Detail(WfMasterRequest request) => request.MaintenancesRequestNavigations;
    }
}
