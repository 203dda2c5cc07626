/*
 * Read-only view over an exchanged data object that gives a group's maximum as an int and its
 * assortment group as an untyped object model.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
    public class AssortmentGroupMaximum : ObjectModel
    {
        public AssortmentGroupMaximum(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        public int Maximum => (int)this["Maximum"].Value;

        public IObjectModel AssortmentGroup => (IObjectModel)this["AssortmentGroup"].Value;
    }
}
