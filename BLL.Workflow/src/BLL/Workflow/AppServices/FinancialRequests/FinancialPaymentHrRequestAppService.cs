using BLL.Workflow._IAppServices.FinancialRequests;

namespace BLL.Workflow.AppServices.FinancialRequests
{
    public class FinancialPaymentHrRequestAppService : IFinancialPaymentHrRequestAppService { }
}
