/*
 * Wraps an exchange object tagged with the class id SEH_SEHSTAT, the same id RegistrationFilter
 * uses for status references, and exposes its Omschrijving field as the status Description.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Models
{
    [Model("SEH_SEHSTAT")]
    public class Status : ObjectModel, IStatus
    {
        public Status(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Name of the status
        /// </summary>
        public string Description => (string) this["Omschrijving"].Value;
    }
}
