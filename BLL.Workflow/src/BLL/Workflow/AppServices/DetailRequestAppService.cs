/*
 * Generic base for request types whose detail is one row on the master request. A subclass only
 * says how to reach that row through Detail. This class supplies the edit hook and the paged,
 * full, signature-free and single reads, all mapped to TDto, while saves take TSaveDto.
 */
using AutoMapper;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using SharedKernel.Global;

namespace BLL.Workflow.AppServices
{
    /// <summary>A request type whose detail is one row on the master request; its reads answer in the shape TDto.</summary>
    public abstract class DetailRequestAppService<TSaveDto, TDto, TDetail> : RequestAppService<TSaveDto>
        where TSaveDto : WfMasterRequestSaveDto
        where TDetail : class
    {
        protected DetailRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        /// <summary>
        /// Returns the detail row of the request's type, or null when the request has none.
        /// </summary>
        protected abstract TDetail Detail(WfMasterRequest request);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
        {
            // The changed request is checked first: a missing detail there means the input lacks
            // details, while a missing stored detail means the stored request is of another type.
            var detail = Detail(changed) ?? throw new BusinessException("The request's details are missing.");
            UnitOfWork.Update(Detail(stored) ?? throw new BusinessException("The request is not of this type."), detail);
        }

        public PagingResult<TDto> GetAll(RequestSearchDto search) => Search<TDto>(search);

        public TDto GetDetails(int id) => FindDetails<TDto>(id);

        public TDto GetWithOutSigById(int id) => FindWithOutSig<TDto>(id);

        public TDto GetById(int id) => Find<TDto>(id);
    }
}
