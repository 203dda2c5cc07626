/*
 * Models a form view as rows of elements, with markers kept separately. Elements flattens every
 * row's elements in row order and caches the result. The read-only helpers lock or restore
 * elements through each element's local ReadOnly flag. Markers are not part of Elements, so these
 * helpers do not touch them.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Medication.Models.View
{
    public class ViewData : ObjectModel, IViewData
    {
        public bool ReadOnly
        {
            // An explicit true wins. Otherwise the view is read-only only when every element is,
            // and a view with no elements counts as read-only.
            get => !_readOnly ? Elements.All(element => element.ReadOnly) : true;
            set => _readOnly = value;
        }

        private bool _readOnly;
        private IEnumerable<Element> _elements;

        public ViewData(ExchangeObject dataSource) : base(dataSource)
        {
        }

        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case ExchangeObjectNames.Rows:
                    return new CollectionObjectModelField<ViewRow>(name, field, obj => new ViewRow(obj), this);
                case ExchangeObjectNames.Markers:
                    return new CollectionObjectModelField<Element>(name, field, obj => new Element(obj), this);
                default:
                    return base.CreateField(name, field);
            }
        }

        public IEnumerable<Element> Elements
        {
            get
            {
                // Built once on first access. Later changes to Rows are not reflected.
                if(_elements == null)
                {
                    var elements = new List<Element>();
                    foreach (var row in Rows)
                    {
                        foreach (var element in row.Elements)
                        {
                            elements.Add(element);
                        }
                    }
                    _elements = elements;
                }
                return _elements;
            }
        }

        public IEnumerable<ViewRow> Rows => this[ExchangeObjectNames.Rows].ValueAs<IEnumerable<ViewRow>>();

        public IEnumerable<Element> Markers => this[ExchangeObjectNames.Markers].ValueAs<IEnumerable<Element>>();

        public int RowCount => this[ExchangeObjectNames.RowCount].ValueAs<int>();

        public int ColumnCount => this[ExchangeObjectNames.ColumnCount].ValueAs<int>();

        /// <summary>
        /// Resets each element's local lock to the original value of its server ReadOnly field.
        /// Elements the server never marked become editable again after MakeAllElementsReadOnly.
        /// </summary>
        public void RollbackReadOnlyValueOfAllElements()
        {
            foreach(var element in Elements)
            {
                element.ReadOnly = (bool)element[ExchangeObjectNames.ReadOnly].OriginalValue;
            }
        }

        /// <summary>
        /// Locks every element except the excluded one, compared by reference. Passing null locks
        /// all elements.
        /// </summary>
        public void MakeAllElementsReadOnly(Element excludedElement)
        {
            foreach (var element in Elements)
            {
                if(element != excludedElement)
                {
                    element.ReadOnly = true;
                }
            }
        }
    }
}
