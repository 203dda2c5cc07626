/*
 * Wraps a role exchange object, exposing its role code and description and combining both into
 * lookup text.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// Represents a role
    /// </summary>
    internal class Role : ObjectModel, IRole, ILookupDisplayValueProvider
    {
        public string RoleCode => this["RolCode"].Value as string;

        public string Description => this["Omschrijving"].Value as string;

        /// <summary>
        /// With Description "Nurse" and RoleCode "VP" this gives "Nurse (VP)"; a whitespace-only
        /// RoleCode leaves just the description, and both null or empty give an empty string.
        /// </summary>
        public string LookupDisplayValue =>
            !string.IsNullOrEmpty(Description) || !string.IsNullOrEmpty(RoleCode) ?
                !string.IsNullOrWhiteSpace(RoleCode) ? Description + $" ({RoleCode})" : Description
                : string.Empty;

        public Role(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
