using System;

namespace DAL.Workflow.Entities
{
    /// <summary>The ERP's employees, with the user each signs in as.</summary>
    public class Employee
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public int? UserCode { get; set; }
        public string Email { get; set; }
        public int? SectionCode { get; set; }
        public int? PositionCode { get; set; }
        public int? LocationCode { get; set; }
        /// <summary>Set once the employee has left; the employee is then no longer active.</summary>
        public DateTime? EndOfServiceDate { get; set; }

        public Section SectionCodeNavigation { get; set; }
        public Position PositionCodeNavigation { get; set; }
        public Location LocationCodeNavigation { get; set; }
    }

    public class Section
    {
        public int SectionCode { get; set; }
        public string SectionName { get; set; }
        public int? LocationCode { get; set; }
    }

    public class Position
    {
        public int PositionCode { get; set; }
        public string PositionName { get; set; }
        public int? SectionCode { get; set; }
    }

    /// <summary>A condition an employee must meet to hold the position.</summary>
    public class PositionCondition : Lookup
    {
        public int PositionCode { get; set; }
    }

    public class Location
    {
        public int LocationCode { get; set; }
        public string LocationName { get; set; }
    }
}
