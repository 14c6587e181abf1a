/*
 * Print-business-card requests built on the generic detail request base. The base is given the
 * request type, a repository that includes each request's card number entry, and the selector for
 * the card detail of a master request. The only extra member lists card numbers as lookup DTOs.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.IRepositories;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Collections.Generic;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class PrintBusinessCardRequestAppService : DetailRequestAppService<WfPrintBusinessCardRequestSaveDto, WfPrintBusinessCardRequestOutPutGridDto, PrintBusinessCardRequest>, IPrintBusinessCardRequestAppService
    {
        public PrintBusinessCardRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.PrintBusinessCardRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.PrintBusinessCardRequestNavigations.CardNo);
        /// <summary>
        /// The base receives the PrintBusinessCardRequest detail of a master request through this
        /// selector.
        /// </summary>
        protected override PrintBusinessCardRequest Detail(WfMasterRequest request) => request.PrintBusinessCardRequestNavigations;

        public List<CardNoDto> GetAllCardNo() => Lookup<CardNo, CardNoDto>();
    }
}
