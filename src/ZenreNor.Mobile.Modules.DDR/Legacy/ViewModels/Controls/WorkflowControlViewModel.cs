using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    /// <summary>
    /// Represents the control view model for a workflow control.
    /// </summary>
    public class WorkflowControlViewModel : OrderBaseControlViewModel
    {
        /// <summary>
        /// Gets the workflow configuration.
        /// </summary>
        private IWorkflowConfiguration Configuration
        {
            get
            {
                // Reads the configuration on every access; nothing is cached.
                return GetConfigurationObject<IWorkflowConfiguration>();
            }
        }

        /// <inheritdoc />
        public override bool IsSupported
        {
            get
            {
                // Support depends on what the server reports, through the shared criteria holder.
                return QuestionnaireCriteriaHolder.Instance.SupportsWorkflow;
            }
        }

        ///<inheritdoc />
        protected override ISimpleDefinitionGroup GetOrderGroup()
        {
            return Configuration.OrderGroup;
        }
    }
}
