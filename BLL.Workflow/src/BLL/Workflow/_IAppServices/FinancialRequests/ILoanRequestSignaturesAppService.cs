namespace BLL.Workflow._IAppServices.FinancialRequests
{
    public interface ILoanRequestSignaturesAppService { }
}
