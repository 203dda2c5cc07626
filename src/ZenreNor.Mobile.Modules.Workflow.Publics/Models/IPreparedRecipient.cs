/*
 * Describes a prepared recipient as an object model with a description and a value for display in
 * lookups.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents a prepared Recipient
    /// </summary>
    public interface IPreparedRecipient : IObjectModel
    {
        string Description { get; }

        string LookupDisplayValue { get; }
    }
}
