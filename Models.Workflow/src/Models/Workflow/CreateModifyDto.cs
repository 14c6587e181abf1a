/*
 * Records who acted and when, built by CreateFactory, and copies it onto the creator and modifier
 * stamps of audited DTOs such as WfMasterRequestSaveDto. The Options flags decide whether a create
 * stamp also fills the modifier pair, while an edit calls SetEditAuditProperties alone and leaves
 * the creator as it was.
 */
using System;

namespace Models.Workflow
{
    /// <summary>Who acts and when, handed by the controllers to SetAuditProperties / SetEditAuditProperties.</summary>
    public class CreateModifyDto
    {
        /// <summary>
        /// Marked as flags, so HasFlag(Modify) holds for both Modify and NewCreateEnableModify.
        /// </summary>
        [Flags]
        public enum FillOptions
        {
            None = 0,
            Create = 1,
            Modify = 2,
            NewCreateEnableModify = Create | Modify
        }

        /// <summary>Menu codes the controllers log their actions under.</summary>
        public static class MenuProcess
        {
            public const int Vacation_Request_Signature = 92;
            public const int Back_To_Work_Request = 151;
            public const int Change_Vacation_Request_Signature = 174;
        }

        public int ActionBy { get; set; }
        public DateTime ActionDate { get; set; }
        public FillOptions Options { get; set; }

        /// <summary>
        /// Defaults to Create only, so SetAuditProperties leaves the modifier pair null unless
        /// controlStamps is passed.
        /// </summary>
        public static CreateModifyDto CreateFactory(int actionBy, DateTime actionDate, FillOptions options = FillOptions.Create)
            => new CreateModifyDto { ActionBy = actionBy, ActionDate = actionDate, Options = options };
    }

    public class AuditDto
    {
        public int? CreatedBy { get; set; }
        public DateTime? CreationDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }

        /// <summary>Stamps the creator; also the modifier when controlStamps is set or the options ask for it.</summary>
        public void SetAuditProperties(CreateModifyDto audit, bool controlStamps = false)
        {
            CreatedBy = audit.ActionBy;
            CreationDate = audit.ActionDate;
            // Example: NewCreateEnableModify is 3 and has bit 2 set, so the creator and the
            // modifier get the same user and date.
            if (controlStamps || audit.Options.HasFlag(CreateModifyDto.FillOptions.Modify))
                SetEditAuditProperties(audit);
        }

        public void SetEditAuditProperties(CreateModifyDto audit)
        {
            ModifiedBy = audit.ActionBy;
            ModificationDate = audit.ActionDate;
        }
    }
}
