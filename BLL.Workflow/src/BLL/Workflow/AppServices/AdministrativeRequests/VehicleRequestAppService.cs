/*
 * Vehicle requests, with all behaviour inherited from the generic detail request base. The base is
 * given the vehicle request type, a repository that includes the vehicle detail, and the selector
 * for that detail; the same DTO serves for saving and for output.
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
    public class VehicleRequestAppService : DetailRequestAppService<WfVehiclesRequestSaveDto, WfVehiclesRequestSaveDto, VehiclesRequest>, IVehicleRequestAppService
    {
        public VehicleRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.VehicleRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.VehiclesRequestNavigations);
        protected override VehiclesRequest Detail(WfMasterRequest request) => request.VehiclesRequestNavigations;
    }
}
