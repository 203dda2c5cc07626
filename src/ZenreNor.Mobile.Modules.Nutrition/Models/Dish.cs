/*
 * Dish view that builds a bracketed unit label from the data object. HandOutInstructions is a
 * settable value held only on this instance.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
    public class Dish : ObjectModel, IDish
    {
        public string HandOutInstructions { get; set; }

        public Dish(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        /// <summary>
        /// Joins the amount and the abbreviation with no space between them: 250 and ml give
        /// (250ml).
        /// </summary>
        public string DistributionUnitDescription => "(" + this["DistributionUnit"].Value.ToString() + (string)this["DistributionUnitAbbreviation"].Value + ")";
    }
}
