using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow
{
    /// <summary>What waits for the signed-in user.</summary>
    public class WorkFlowNotificationDto
    {
        public int WaitingSignatures { get; set; }
        public int UnreadCircularsDecisions { get; set; }
    }

    public class LabelsNameDto : LookupDto { }

    /// <summary>The lists the user's request forms share.</summary>
    public class ListCommonDto
    {
        public List<EmployeeLookupDto> Employees { get; set; }
        public List<LookupDto> Years { get; set; }
        public List<LookupDto> Months { get; set; }
    }
}
