/*
 * A flat view of one employee with the codes and names of their section, position and location;
 * every code but EmployeeCode is nullable.
 */
namespace DAL.Workflow.Models
{
    public class EmployeeInfo
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public int? UserCode { get; set; }
        public string Email { get; set; }
        public int? SectionCode { get; set; }
        public string SectionName { get; set; }
        public int? PositionCode { get; set; }
        public string PositionName { get; set; }
        public int? LocationCode { get; set; }
        public string LocationName { get; set; }
    }
}
