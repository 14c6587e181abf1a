namespace Models.Workflow
{
    /// <summary>A position, answered with the finger area it lies in.</summary>
    public class FingerAreaRegionDto
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int? FingerAreaId { get; set; }
        public string FingerAreaName { get; set; }
    }
}
