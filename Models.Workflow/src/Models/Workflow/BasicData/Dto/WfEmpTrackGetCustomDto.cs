using System.Collections.Generic;

namespace Models.Workflow.BasicData.Dto
{
    /// <summary>An approval track: the steps a request of this type would be signed along.</summary>
    public class WfEmpTrackGetCustomDto
    {
        public int EmployeeCode { get; set; }
        public int RequestTypeCode { get; set; }
        public List<WfEmpTrackDto> Steps { get; set; }
    }

    public class WfEmpTrackDto
    {
        public int StepNumber { get; set; }
        public int SignerUserCode { get; set; }
        public string SignerName { get; set; }
    }
}
