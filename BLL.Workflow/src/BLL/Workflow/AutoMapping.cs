using AutoMapper;
using DAL.Workflow.Entities;
using DAL.Workflow.Models;

namespace BLL.Workflow
{
    public class AutoMapping : Profile
    {
        public AutoMapping()
        {
            CreateMap<WfRequestType, WfRequestTypeModel>();
        }
    }
}
