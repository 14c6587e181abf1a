/*
 * Links a master request to the employee it delegates to, with its own delegation key.
 */
namespace DAL.Workflow.Entities.AdministrativeRequests
{
    public class EmployeeDelegationRequest
    {
        public int DelegationId { get; set; }
        public int MasterRequestCode { get; set; }
        public int DelegatedEmployeeCode { get; set; }
    }
}
