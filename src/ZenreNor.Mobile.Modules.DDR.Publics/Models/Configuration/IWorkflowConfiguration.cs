/*
 * Workflow configuration object model exposing the same read-only order group shape as
 * IOrderConfiguration.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
	public interface IWorkflowConfiguration : IObjectModel
	{
		ISimpleDefinitionGroup OrderGroup { get; }
	}
}
