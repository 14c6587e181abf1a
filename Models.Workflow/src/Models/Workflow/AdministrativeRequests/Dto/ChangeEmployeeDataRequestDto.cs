using FluentValidation;
using Models.Workflow.Employees.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>The new value of one kind of data (for AddChild the child's name; for HRStatus the status id).</summary>
    public class ChangeEmployeeDataRequestDto
    {
        public int MasterRequestCode { get; set; }
        public WfEnEmployeeDataType EmployeeDataType { get; set; }
        public string NewValue { get; set; }
        public int? HRStatusId { get; set; }
    }

    public class ChangeEmployeeDataRequestValidator : AbstractValidator<ChangeEmployeeDataRequestDto>
    {
        public ChangeEmployeeDataRequestValidator()
        {
            RuleFor(p => p.EmployeeDataType).IsInEnum();
            RuleFor(p => p.HRStatusId).NotNull().When(p => p.EmployeeDataType == WfEnEmployeeDataType.HRStatus);
            RuleFor(p => p.NewValue).NotEmpty().When(p => p.EmployeeDataType != WfEnEmployeeDataType.HRStatus);
        }
    }

    /// <summary>The employee's data as recorded now: the old data a change request is shown beside.</summary>
    public class EmployeeRequestDataDto
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string MobileNumber { get; set; }
        public string Address { get; set; }
        public int? HRStatusId { get; set; }
        public string HRStatusName { get; set; }
        public int ChildrenCount { get; set; }
    }

    public class HRStatusDto : LookupDto { }

    public class ChangeEmployeeDataRequestAllCommonDto : RequestsAllCommonDto
    {
        public EmployeeRequestDataDto EmployeeOldData { get; set; }
        public List<HRStatusDto> HRStatuses { get; set; }
    }
}
