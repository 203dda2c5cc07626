/*
 * Describes a priority as an object model with a description and a value for display in lookups.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents a Priority
    /// </summary>
    public interface IPriority : IObjectModel
    {
        string Description { get; }

        string LookupDisplayValue { get; }
    }
}
