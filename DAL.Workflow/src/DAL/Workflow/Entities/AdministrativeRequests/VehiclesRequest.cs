using System;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>A trip the employee needs a vehicle for.</summary>
    public class VehiclesRequest
    {
        public int MasterRequestCode { get; set; }
        public DateTime TripDate { get; set; }
        public string FromPlace { get; set; }
        public string ToPlace { get; set; }
        public string Purpose { get; set; }
    }
}
