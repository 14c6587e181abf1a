/*
 * Employee code-and-name pairs; the subtype adds a nullable end-of-service date.
 */
using System;

namespace Models.Workflow.BasicData.Dto
{
    public class EmployeeLookupDto
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
    }

    public class EmployeeDto : EmployeeLookupDto
    {
        public DateTime? EndOfServiceDate { get; set; }
    }
}
