/*
 * One logged notification email for a user about a master request, with its address, subject and
 * creation time.
 */
using System;

namespace Models.Workflow
{
    public class EmailNotificationLogDto
    {
        public int MasterRequestCode { get; set; }
        public int UserCode { get; set; }
        public string Email { get; set; }
        public string Subject { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
