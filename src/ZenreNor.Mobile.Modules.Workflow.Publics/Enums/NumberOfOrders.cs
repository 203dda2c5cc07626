/*
 * Enumerates order counts Five and Ten, plus All as zero and Unknown as minus one.
 */
namespace ZenreNor.Mobile.Modules.Workflow.Publics.Enums
{
    public enum NumberOfOrders
    {
        All = 0,
        Five = 5,
        Ten = 10,
        Unknown = -1,
    }
}
