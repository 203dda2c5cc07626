/*
 * Describes a role as an object model with a role code, a description and a lookup display value.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents a Role
    /// </summary>
    public interface IRole : IObjectModel
    {
        string RoleCode { get; }

        string Description { get; }

        string LookupDisplayValue { get; }
    }
}
