namespace DAL.Workflow
{
    /// <summary>The ERP's menu codes of the forms the controllers log against.</summary>
    public enum SystemForms
    {
        Overtime_Request_Details = 64,
        Overtime_Request_Final_Signature_Details = 66,
    }
}
