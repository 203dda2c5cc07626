/*
 * Wraps a VPK_INDICATREG exchange object and exposes its Indicator field, which is null when the
 * field holds anything other than an Indicator.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models.Reports
{   
    using Core.Data;
    using PlatformServices.Shared.Protocol;

    [Model("VPK_INDICATREG")]
    public class IndicatorRegistration : ObjectModel
    {   
        public IndicatorRegistration(ExchangeObject obj) : base(obj)
        {
        }

        public Indicator Indicator => this["Indicator"].Value as Indicator;
    }
}
