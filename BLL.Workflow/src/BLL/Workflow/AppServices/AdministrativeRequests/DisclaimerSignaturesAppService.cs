using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    /// <summary>The clearance signatures of disclaimer requests, signed step by step like any track.</summary>
    public class DisclaimerSignaturesAppService : MasterRequestsSignatureAppService, IDisclaimerSignaturesAppService
    {
        public DisclaimerSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int? RequestTypeCode => RequestTypes.DisclaimerRequest;

        public Task<DisclaimerSignatureDto> GetDisclaimerSignatureById(long id) => Task.FromResult(GetSignatureById<DisclaimerSignatureDto>(id));

        /// <summary>The signatures of the disclaimer request with this id, or of the one the resignation with this id started.</summary>
        public async Task<List<DisclaimerSignatureDto>> GetDisclaimerRequestSignatures(long id)
        {
            var disclaimer = UnitOfWork.Query<WfMasterRequest>()
                .Where(p => p.RequestTypeCode == RequestTypes.DisclaimerRequest && (p.MasterRequestCode == id || p.ParentRequestCode == id))
                .Select(p => p.MasterRequestCode).FirstOrDefault();
            return Mapper.Map<List<DisclaimerSignatureDto>>(await GetMasterRequestsSignatures(disclaimer, true));
        }

        public Task SaveDisclaimerSignature(DisclaimerSignatureDto value) => SaveSignature(value);
    }
}
