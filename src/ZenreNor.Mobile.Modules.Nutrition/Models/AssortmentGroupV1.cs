/*
 * Exposes an assortment group's description from the data object, together with a dish collection
 * that is held only in memory on this instance.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
    public class AssortmentGroupV1 : ObjectModel, IAssortmentGroup
    {
        private ObservableCollection<IInputDish> _dishes;

        public AssortmentGroupV1(ExchangeObject dataSource) : base(dataSource)
        {
        }
        public ObservableCollection<IInputDish> Dishes
        {
            get
            {
                // The collection is created on first access, so Dishes never returns null and
                // every caller shares the same observable instance.
                if (_dishes == null)
                    _dishes = new ObservableCollection<IInputDish>();

                return _dishes;
            }
        }
        public string Description => (string)this["Description"].Value;
    }
}
