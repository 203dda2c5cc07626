/*
 * Contract exposing a read-only order group taken from the workflow module's models.
 */
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
    public interface IOrderConfiguration
    {
        ISimpleDefinitionGroup OrderGroup { get; }
    }
}
