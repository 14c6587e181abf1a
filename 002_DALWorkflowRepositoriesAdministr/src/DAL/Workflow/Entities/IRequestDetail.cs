namespace DAL.Workflow.Entities
{
    /// <summary>A request type's detail row, keyed to its master request.</summary>
    public interface IRequestDetail
    {
        int MasterRequestCode { get; set; }
    }
}
