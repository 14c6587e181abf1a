namespace DAL.Workflow.Entities
{
    /// <summary>A row of one of the ERP's lookup lists that request forms choose from.</summary>
    public abstract class Lookup
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
