/*
 * Wraps a VPK_INDICATOR exchange object and exposes its ScoreDefinitie field as an ObjectModel,
 * which is null when the field holds another type.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models.Reports
{   
    using Core.Data;
    using PlatformServices.Shared.Protocol;

    [Model("VPK_INDICATOR")]
    public class Indicator : ObjectModel
    {   
        public Indicator(ExchangeObject obj) : base(obj)
        {
        }

        public ObjectModel ScoreDefinition => this["ScoreDefinitie"].Value as ObjectModel;
    }
}
