using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Models;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using SharedKernel.Global;
using SST.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices
{
    /// <summary>What the request and signature services share: data access, searching, tracks and mail records.</summary>
    public abstract class WorkflowAppService : ILogData, ISendMailData
    {
        protected readonly IUnitOfWork UnitOfWork;
        protected readonly IMapper Mapper;

        protected WorkflowAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            UnitOfWork = unitOfWork;
            Mapper = mapper;
        }

        public LogData LogData { get; set; }
        public SendMailData SendMailData { get; set; }

        /// <summary>The search for the caller, whatever user it names.</summary>
        protected RequestSearchModel SearchModel(RequestSearchDto search)
        {
            var model = Mapper.Map<RequestSearchModel>(search);
            model.SrchUserId = ConnectionManager.ActionBy;
            return model;
        }

        protected PagingResult<T> Page<T>(IQueryable<WfMasterRequest> query, RequestSearchDto search)
            => query.ToPagingResult(search.PagingRequest, Mapper.Map<List<T>>);

        /// <summary>Marks a request still in progress cancelled, with who and when.</summary>
        protected WfMasterRequest Cancel(int masterRequestCode, int? cancelledBy, DateTime? cancelDate)
        {
            var request = FindOpen(masterRequestCode);
            request.RequestStatus = WorkflowStatus.Cancelled;
            request.CancelledBy = cancelledBy;
            request.CancelDate = cancelDate;
            UnitOfWork.Save();
            return request;
        }

        protected WfMasterRequest FindOpen(int masterRequestCode) => FindOpen(UnitOfWork.MasterRequests, masterRequestCode);

        /// <summary>The request with its signatures, read from requests, while it is still in progress.</summary>
        protected static WfMasterRequest FindOpen(MasterRequestRepo requests, int masterRequestCode)
        {
            var request = requests.GetMasterRequestById(masterRequestCode).FirstOrDefault()
                ?? throw new BusinessException("The request was not found.");
            if (request.RequestStatus != WorkflowStatus.Waiting)
                throw new BusinessException("The request is already closed.");
            return request;
        }

        /// <summary>Signature steps for the signers in the order given, the first one waiting.</summary>
        protected static List<TStep> Steps<TStep>(IEnumerable<(int UserCode, int StepNumber)> signers) where TStep : SignatureStep, new()
            => signers.Select((signer, index) => new TStep
            {
                UserCode = signer.UserCode,
                StepNumber = signer.StepNumber,
                SignatureStatus = index == 0 ? WorkflowStatus.Waiting : (int?)null
            }).ToList();

        /// <summary>A request's steps in order; without includeAllSteps only those reached so far.</summary>
        protected Task<List<T>> StepsOf<TStep, T>(long masterRequestCode, bool includeAllSteps = true) where TStep : SignatureStep
            => Task.FromResult(Mapper.Map<List<T>>(UnitOfWork.Query<TStep>()
                .Where(p => p.MasterRequestCode == masterRequestCode)
                .WhereIf(!includeAllSteps, p => p.SignatureStatus != null)
                .OrderBy(p => p.StepNumber).ToList()));

        protected T StepById<TStep, T>(long id) where TStep : SignatureStep
            => Mapper.Map<T>(UnitOfWork.Query<TStep>().FirstOrDefault(p => p.SignatureCode == id));

        /// <summary>
        /// The signer of the waiting step approves or rejects it. An approval hands on to the next step, returned as next;
        /// there is none after the last step or a rejection.
        /// </summary>
        protected static TStep Sign<TStep>(IEnumerable<TStep> steps, WfMasterRequestsSignatureDto value, out TStep next) where TStep : SignatureStep
        {
            var ordered = steps.OrderBy(p => p.StepNumber).ToList();
            var current = ordered.FirstOrDefault(p => p.SignatureStatus == WorkflowStatus.Waiting);
            if (current == null || current.UserCode != value.UserCode)
                throw new BusinessException("The request does not wait for this user's signature.");
            if (value.SignatureStatus != WorkflowStatus.Approved && value.SignatureStatus != WorkflowStatus.Rejected)
                throw new BusinessException("A signature either approves or rejects.");
            current.SignatureStatus = value.SignatureStatus;
            current.SignatureDate = value.SignatureDate;
            current.Notes = value.Notes;
            next = value.SignatureStatus == WorkflowStatus.Approved ? ordered.FirstOrDefault(p => p.StepNumber > current.StepNumber) : null;
            if (next != null)
                next.SignatureStatus = WorkflowStatus.Waiting;
            return current;
        }

        /// <summary>The employee's own track for the request type, else the track of the employee's section.</summary>
        protected List<WfEmpTrack> GetTrackSteps(int employeeCode, int requestTypeCode, bool isOverloadBudget)
        {
            var employee = UnitOfWork.Query<Employee>().FirstOrDefault(p => p.EmployeeCode == employeeCode)
                ?? throw new BusinessException("The employee was not found.");
            var tracks = UnitOfWork.Query<WfEmpTrack>()
                .Where(p => p.RequestTypeCode == requestTypeCode && (isOverloadBudget || !p.IsOverloadBudget))
                .OrderBy(p => p.StepNumber);
            var steps = tracks.Where(p => p.EmployeeCode == employeeCode).ToList();
            if (steps.Count == 0)
                steps = tracks.Where(p => p.EmployeeCode == null && p.SectionCode == employee.SectionCode).ToList();
            if (steps.Count == 0)
                throw new BusinessException("No approval track is defined for this employee and request type.");
            return steps;
        }

        /// <summary>The employees working at the client branches the client user signs for (only branchId, when given).</summary>
        protected IQueryable<int> BranchEmployees(int userCode, int? branchId)
        {
            var branches = UnitOfWork.Query<ClientBranch>().Where(p => p.ClientUserCode == userCode && (branchId == null || p.Id == branchId)).Select(p => p.Id);
            return UnitOfWork.Query<ClientBranchEmployee>().Where(p => branches.Contains(p.BranchId)).Select(p => p.EmployeeCode);
        }

        /// <summary>A lookup list, in the order of its ids.</summary>
        protected List<TDto> Lookup<TEntity, TDto>() where TEntity : Lookup where TDto : LookupDto, new()
            => UnitOfWork.Query<TEntity>().OrderBy(p => p.Id).Select(p => new TDto { Id = p.Id, Name = p.Name }).ToList();

        /// <summary>Records the mail owed to a user who must act on the request, when the caller asked for mail.</summary>
        protected void Notify(WfMasterRequest request, int? userCode, string subject)
        {
            if (SendMailData?.IsSendMail != true || userCode == null)
                return;
            UnitOfWork.Add(new EmailNotificationLog
            {
                MasterRequestCode = request.MasterRequestCode,
                UserCode = userCode.Value,
                Email = UnitOfWork.Query<Employee>().Where(p => p.UserCode == userCode).Select(p => p.Email).FirstOrDefault(),
                Subject = subject,
                CreationDate = DateTime.Now
            });
        }
    }
}
