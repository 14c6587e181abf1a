/*
 * A request type's code with its two names, RequestTypeNameAr and RequestTypeNameEn.
 */
namespace DAL.Workflow.Models
{
    public class WfRequestTypeModel
    {
        public int RequestTypeCode { get; set; }
        public string RequestTypeNameAr { get; set; }
        public string RequestTypeNameEn { get; set; }
    }
}
