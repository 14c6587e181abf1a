using System;

namespace DAL.Workflow.Entities
{
    /// <summary>A place employees may punch from the app: within RadiusMeters of a point, or on a Wi-Fi network.</summary>
    public class FingerArea : Lookup
    {
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public double? RadiusMeters { get; set; }
        public string WifiNetworkName { get; set; }
    }

    /// <summary>A punch made from the app, with its position and the finger area it lies in.</summary>
    public class FingerAreaCheckPointLog
    {
        public int FingerAreaLogId { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime LogDate { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int? FingerAreaId { get; set; }
        public int? CreatedBy { get; set; }
        public DateTime? CreationDate { get; set; }

        public Employee EmployeeCodeNavigation { get; set; }
        public FingerArea FingerAreaNavigation { get; set; }
    }

    public class FingerAreaProject : Lookup { }

    public class FingerAreaUnit : Lookup
    {
        public int FingerAreaProjectsCode { get; set; }
    }

    /// <summary>An employee's log-in at a unit of a project.</summary>
    public class FingerAreaLogInProject
    {
        public int FingerAreaLogInProjectId { get; set; }
        public int EmployeeCode { get; set; }
        public int FingerAreaProjectsCode { get; set; }
        public int FingerAreaUnitCode { get; set; }
        public DateTime LogInDate { get; set; }
        public int? CreatedBy { get; set; }

        public FingerAreaProject FingerAreaProjectNavigation { get; set; }
        public FingerAreaUnit FingerAreaUnitNavigation { get; set; }
    }
}
