/*
 * Describes a setting linked object as an object model exposing only a lookup display value.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents a SettingLinkedObject
    /// </summary>
    public interface ISettingLinkedObject : IObjectModel
    {
        string LookupDisplayValue { get; }
    }
}
