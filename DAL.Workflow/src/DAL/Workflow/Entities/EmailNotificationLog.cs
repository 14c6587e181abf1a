using System;

namespace DAL.Workflow.Entities
{
    /// <summary>A mail owed to someone who must act on a request; no mail is sent from here.</summary>
    public class EmailNotificationLog
    {
        public int LogCode { get; set; }
        public int MasterRequestCode { get; set; }
        public int UserCode { get; set; }
        public string Email { get; set; }
        public string Subject { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
