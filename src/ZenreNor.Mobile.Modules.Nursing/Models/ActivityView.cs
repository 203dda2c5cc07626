/*
 * Wraps a VPK_CAVIEW exchange object and exposes the display value of its description along with
 * its Items field as a cached sequence of activity view items.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models
{
    using System.Collections.Generic;
    using Core.Data;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;
    using System.Linq;

    [Model("VPK_CAVIEW")]
    public class ActivityView : ObjectModel, IActivityView
    {
        private IEnumerable<IActivityViewItem> _activityCategories;
        
        public ActivityView(ExchangeObject obj)
            : base(obj)
        {
        }
        
        public string Description => this["Description"].DisplayValue;

        public IEnumerable<IActivityViewItem> ActivityViewItems
        {
            get
            {
                // The Items field is read only once. Cast is deferred, so each element is
                // converted only during enumeration, and an element that does not implement
                // IActivityViewItem throws at that point.
                if(_activityCategories == null)
                {
                    var activityCategoryFieldList = (IEnumerable<IObjectModel>)this["Items"].Value;

                    _activityCategories = activityCategoryFieldList.Cast<IActivityViewItem>();
                }
                return _activityCategories;
            }
        }
    }
}
