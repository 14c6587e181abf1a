/*
 * Binds a general request's details to the shared master request save body.
 */
namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class WfGeneralRequestSaveDto : WfMasterRequestSaveDto
    {
        public GeneralRequestDto GeneralsRequestNavigations { get; set; }
    }
}
