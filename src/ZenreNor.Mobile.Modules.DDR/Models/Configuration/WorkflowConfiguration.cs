using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Represents the configuration for an workflow question.
	/// </summary>
	/// <inheritdoc />
	[Model("VRLIJST_WORKFLOWCONF")]
	public class WorkflowConfiguration : BaseConfiguration, IWorkflowConfiguration
	{
		/// <inheritdoc />
		public WorkflowConfiguration(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <inheritdoc />
		public ISimpleDefinitionGroup? OrderGroup => (ISimpleDefinitionGroup?) this["WorkflowGroup"].Value;
	}
}
