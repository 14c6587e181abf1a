/*
 * Files, edits and reads requests for a missed fingerprint punch, leaving all the work to the
 * shared request service once it has the type code, the repository over the punch detail and the
 * copy of an edited detail. Reads wrap synchronous results in completed tasks.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public class FingerPrintRequestAppService : RequestAppService<FingerPrintRequestDto>, IFingerPrintRequestAppService
    {
        public FingerPrintRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.FingerPrintRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.FingerPrintRequestNavigations);

        /// <summary>
        /// On edit, the changed punch detail is copied onto the stored one.
        /// </summary>
        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.FingerPrintRequestNavigations, changed.FingerPrintRequestNavigations);

        public PagingResult<FingerPrintRequestDto> GetAll(RequestSearchDto search) => Search<FingerPrintRequestDto>(search);

        public Task<FingerPrintRequestDto> GetDetails(long id) => Task.FromResult(FindDetails<FingerPrintRequestDto>(id));

        public Task<FingerPrintRequestDto> GetById(long id) => Task.FromResult(Find<FingerPrintRequestDto>(id));

        /// <summary>
        /// Adds no check of its own before Save.
        /// </summary>
        public Task SaveFingerPrintRequest(FingerPrintRequestDto value, long id) => Save(value, id);
    }
}
