/*
 * Describes a recurrence pattern definition as an object model with a description and a value for
 * display in lookups.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents a RecurrencePatternDefinition
    /// </summary>
    public interface IRecurrencePatternDefinition : IObjectModel
    {
        string Description { get; }

        string LookupDisplayValue { get; }
    }
}
