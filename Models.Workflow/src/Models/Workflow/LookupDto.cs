namespace Models.Workflow
{
    /// <summary>A row of a lookup list that a request form chooses from.</summary>
    public class LookupDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
