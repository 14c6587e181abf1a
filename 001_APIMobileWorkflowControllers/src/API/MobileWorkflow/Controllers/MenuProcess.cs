namespace API.MobileWorkflow.Controllers
{
    /// <summary>Menu codes under the names some controllers log with.</summary>
    public static class MenuProcess
    {
        public const int Back_To_Work_Request = (int)DAL.Workflow.Enums.Menu.BackToWorkRequest;
    }
}
