/*
 * Models one row of a form view: its index, column count and elements, with each element wrapped
 * as an Element model.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Medication.Models.View
{
    public class ViewRow : ObjectModel
    {
        public ViewRow(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Wrapping the elements here gives ViewData.Elements typed Element instances to flatten.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case ExchangeObjectNames.Elements:
                    return new CollectionObjectModelField<Element>(name, field, obj => new Element(obj), this);                    
                default:
                    return base.CreateField(name, field);
            }
        }

        public int Index => base[ExchangeObjectNames.Index].ValueAs<int>();

        public IEnumerable<Element> Elements => base[ExchangeObjectNames.Elements].ValueAs<IEnumerable<Element>>();

        public int ColumnCount => this[ExchangeObjectNames.ColumnCount].ValueAs<int>();
    }
}
