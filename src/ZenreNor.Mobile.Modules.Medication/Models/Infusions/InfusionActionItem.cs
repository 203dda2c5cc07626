/*
 * Lightweight model of an infusion action item, read from its field values.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Medication.Models.Infusions
{
    public class InfusionActionItem : ObjectModel
    {
        public InfusionActionItem(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public string ActionTypeCode => base[ExchangeObjectNames.ActionTypeCode].ValueAs<string>();

        /// <summary>
        /// Not backed by a field and raises no change notification. Its value lives only on the
        /// client.
        /// </summary>
        public double Position { get; set; }

        public DateTime StartDateTime => base[ExchangeObjectNames.StartDateTime].ValueAs<DateTime>();
    }
}
