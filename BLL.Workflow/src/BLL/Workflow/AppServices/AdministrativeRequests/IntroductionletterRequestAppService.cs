/*
 * Serves introduction letter requests through the generic detail request base class, and Detail
 * tells that base class where each request's letter detail is. Beyond the inherited reads and
 * saves, it sends the requester a message once a letter's request is approved. Before sending, it
 * checks the request's type and status.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.IRepositories;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class IntroductionletterRequestAppService : DetailRequestAppService<WfIntroductionletterRequestSaveDto, WfIntroductionletterRequestOutPutDto, IntroductionletterRequest>, IIntroductionletterRequestAppService
    {
        public IntroductionletterRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.IntroductionLetterRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.IntroductionletterRequestNavigations);
        protected override IntroductionletterRequest Detail(WfMasterRequest request) => request.IntroductionletterRequestNavigations;

        /// <summary>
        /// Hides the synchronous base GetDetails and wraps its result in a completed task; GetById
        /// below does the same.
        /// </summary>
        public new Task<WfIntroductionletterRequestOutPutDto> GetDetails(int id) => Task.FromResult(base.GetDetails(id));

        public new Task<WfIntroductionletterRequestOutPutDto> GetById(int id) => Task.FromResult(base.GetById(id));

        /// <summary>Files the letter's request, or edits it when it carries a request code.</summary>
        public Task SaveIntroductionletterRequest(WfIntroductionletterRequestSaveDto value) => Save(value, value.MasterRequestCode);

        /// <summary>Records the mail that tells the requester the approved letter is ready.</summary>
        public Task SendEmailAfterApprovingRequest(int id, int actionBy)
        {
            var request = Repo.GetById(id);
            // The null-conditional makes a missing id fail the same check as a request of another
            // type.
            if (request?.RequestTypeCode != RequestTypeCode)
                throw new BusinessException("The request was not found.");
            if (request.RequestStatus != WorkflowStatus.Approved)
                throw new BusinessException("The letter can be sent only once its request is approved.");
            // DirectedTo is read null-safely, so a request without a letter detail still gets its
            // message, with an empty recipient in the text.
            Notify(request, request.CreatedBy, $"Your introduction letter to {request.IntroductionletterRequestNavigations?.DirectedTo} is ready");
            UnitOfWork.Save();
            return Task.CompletedTask;
        }
    }
}
