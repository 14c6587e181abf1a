namespace BLL.Workflow._IAppServices.FinancialRequests
{
    public interface IBonusesRequestAppService { }
}
