/*
 * Process-wide static fields for the ERP's physical path and publish URL, shared by every request
 * and thread.
 */
namespace SharedKernel.Global
{
    public static class AppConfiguration
    {
        public static string ErpPhysicalPath;
        public static string ErpPublishURL;
    }
}
