/*
 * Code-and-name pairs for locations, sections and positions. Each type keeps its own property
 * names rather than the shared lookup shape.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class LocationDto
    {
        public int LocationCode { get; set; }
        public string LocationName { get; set; }
    }

    public class SectionDto
    {
        public int SectionCode { get; set; }
        public string SectionName { get; set; }
    }

    public class PositionDto
    {
        public int PositionCode { get; set; }
        public string PositionName { get; set; }
    }
}
