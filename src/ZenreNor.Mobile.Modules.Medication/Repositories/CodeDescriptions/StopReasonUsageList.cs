/*
 * Defines the stop-reason usage codes N, A and P, each described by a text from the Medication
 * resources.
 */
namespace ZenreNor.Mobile.Modules.Medication.Repositories.CodeDescriptions
{
    internal class StopReasonUsageList : CodeDescriptionList<StopReasonUsageList>
    {
        public StopReasonUsageList()
        {
            var factory = new CodeDescriptionObjectModelFactory("MEDICAT_STOPRESUSE");
            // Resources are read once, when the shared instance is built.
            Add(factory.Create("N", ResourceService.GetResource("Medication", "StopReasonUsage_NONE")));
            Add(factory.Create("A", ResourceService.GetResource("Medication", "StopReasonUsage_ATC")));
            Add(factory.Create("P", ResourceService.GetResource("Medication", "StopReasonUsage_PRK")));
        }
    }
}
