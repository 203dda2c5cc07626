/*
 * Caps how many distinct dishes may hold a quantity within one assortment group. The cap comes
 * from the data object's Maximum field. The set of counted dishes lives only in memory and changes
 * only through AddDish and RemoveDish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
    public class AssortmentGroupMaximumV1 : ObjectModel,
                                          IAssortmentGroupMaximum
    {
        public AssortmentGroupMaximumV1(ExchangeObject dataSource)
            : base(dataSource)
        {
            _inputDishes = new List<IInputDish>();
        }

        private int _maximum => (int)this["Maximum"].Value;

        private List<IInputDish> _inputDishes { get; }
        public IObjectModel AssortmentGroup => (IObjectModel)this["AssortmentGroup"].Value;

        public bool CanAddQuantity(IInputDish inputDish)
        {
            // A dish that is already counted may always change its quantity. A new dish is allowed
            // only while fewer than Maximum are tracked: with Maximum 2 and two dishes tracked, a
            // third is refused.
            return _inputDishes.Contains(inputDish) || _inputDishes.Count < _maximum;
        }

        public void AddDish(IInputDish inputDish)
        {
            // The membership check keeps each dish counted once, so repeated adds don't use up the
            // cap.
            if (!_inputDishes.Contains(inputDish))
                _inputDishes.Add(inputDish);
        }

        public void RemoveDish(IInputDish inputDish)
        {
            if (_inputDishes.Contains(inputDish))
                _inputDishes.Remove(inputDish);
        }
    }
}
