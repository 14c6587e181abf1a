namespace DAL.Workflow.Entities
{
    /// <summary>The ERP's menu privileges per user, read by DALTATOPermissionAction.</summary>
    public class UserPrivilege
    {
        public int UserCode { get; set; }
        public int MenuCode { get; set; }
    }

    /// <summary>The ERP's sections a user's privileges cover.</summary>
    public class UserSectionPrivilege
    {
        public int UserCode { get; set; }
        public int SectionCode { get; set; }
    }
}
