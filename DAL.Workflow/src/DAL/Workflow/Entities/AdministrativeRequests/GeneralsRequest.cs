/*
 * Stores a general request's free-text details with its chosen type; GeneralRequestType lists the
 * types, matched through the shared GeneralRequestTypeCode.
 */
namespace DAL.Workflow.Entities.AdministrativeRequests
{
    public class GeneralsRequest
    {
        public int MasterRequestCode { get; set; }
        public int GeneralRequestTypeCode { get; set; }
        public string RequestDetails { get; set; }

        public GeneralRequestType GeneralRequestTypeCodeNavigation { get; set; }
    }

    public class GeneralRequestType
    {
        public int GeneralRequestTypeCode { get; set; }
        public string GeneralRequestTypeName { get; set; }
    }
}
