/*
 * Wraps a VPK_CAVIEWITEM exchange object that represents an activity category within a view.
 * Scalar properties read their fields again on each access, while SubViewItems and ViewItemIds are
 * computed once and cached. ViewItemIds depends on SubViewItems, so reading it also materializes
 * the sub-items. Two items that both have a void ObjectId are treated as equal.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models
{
    using System.Collections.Generic;
    using Core.Data;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;
    using System.Linq;

    [Model("VPK_CAVIEWITEM")]
    public class ActivityViewItem : ObjectModel, IActivityViewItem
    {
        private IList<string> _viewItemIds;
        private List<IActivityViewItem> _subViewItems;

        public ActivityViewItem MainActivityViewItem => (ActivityViewItem)this["MainItem"].Value;

        public bool IsMainCategory => (bool)this["HoofdCategorie"].Value;

        public string Description => this["Description"].DisplayValue;

        public string CategoryId => (string)this["CategorieNewID"].Value;

        /// <summary>
        /// The item's own CategoryId is added first, and only when it is non-empty; each direct
        /// sub-item's CategoryId then follows without any filtering. For example, with own id "A"
        /// and sub-items "B" and "C", the result is A, B, C. Deeper levels are not visited, and
        /// later changes to SubViewItems are not reflected here.
        /// </summary>
        public IList<string> ViewItemIds
        {
            get
            {
                if (_viewItemIds == null)
                {
                    _viewItemIds = new List<string>();
                    if (!string.IsNullOrEmpty(CategoryId))
                    {
                        _viewItemIds.Add(CategoryId);
                    }
                    foreach (var subViewItem in SubViewItems)
                    {
                        _viewItemIds.Add(subViewItem.CategoryId);
                    }
                }
                return _viewItemIds;
            }
        }

        public List<IActivityViewItem> SubViewItems
        {
            get
            {
                if (_subViewItems == null)
                {
                    var activityViewItemFieldList = (IEnumerable<IObjectModel>)this["Subitems"].Value;
                    // ToList forces every cast to happen once, so the same list instance is
                    // returned on every read.
                    _subViewItems = activityViewItemFieldList.Cast<IActivityViewItem>().ToList();
                }

                return _subViewItems;
            }
        }

        public bool HasAdHocOrderDefinition => (bool) this["HasAdHocOrderDefinition"].Value;

        public bool IsInputCategory => (bool)this["IsInputCategory"].Value;
        
        public ActivityViewItem(ExchangeObject dataSource) : base(dataSource)
        {
        }
        
        /// <summary>
        /// Items the base considers unequal still match when both are ActivityViewItems with void
        /// ObjectIds.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
            {
                return true;
            }

            var compare = obj as ActivityViewItem;
            if (compare == null)
            {
                return false;
            }

            return ObjectId.IsVoid && compare.ObjectId.IsVoid;
        }
    }
}
