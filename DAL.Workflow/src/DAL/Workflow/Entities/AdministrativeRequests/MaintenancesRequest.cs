/*
 * Stores a maintenance request's type and free-text description, keyed by its master request;
 * MaintenanceType is a Lookup subclass that adds nothing.
 */
namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>Something broken, of a maintenance type.</summary>
    public class MaintenancesRequest
    {
        public int MasterRequestCode { get; set; }
        public int MaintenanceTypeId { get; set; }
        public string Description { get; set; }

        public MaintenanceType MaintenanceType { get; set; }
    }

    public class MaintenanceType : Lookup { }
}
