/*
 * Two flags telling whether the mobile app should, or must, update.
 */
namespace Models.Workflow
{
    public class MobileAppVersionDto
    {
        public bool IsUpdateRequired { get; set; }
        public bool IsEnforceUpdate { get; set; }
    }
}
