/*
 * Key of the workflow group field in a workflow configuration.
 */
namespace ZenreNor.Mobile.Modules.DDR.Publics.Constants.Fields
{
    public class WorkFlowConfigFields
    {
        public const string WorkflowGroup = "WorkflowGroup";
    }
}
