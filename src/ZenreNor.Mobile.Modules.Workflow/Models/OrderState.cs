/*
 * Reads a state's "Kleurcode" and "Omschrijving" values; Color casts directly, so a non-string
 * value throws, while Name gives null.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    internal class OrderState : ObjectModel, IOrderState
    {
        public OrderState(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        public string Color => (string)this["Kleurcode"].Value;

        public string Name => this["Omschrijving"].Value as string;
    }
}
