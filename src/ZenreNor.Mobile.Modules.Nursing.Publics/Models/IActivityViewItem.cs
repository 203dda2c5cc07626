using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models
{
    /// <summary>
    /// Item that is part of a collection of ActivityViews.
    /// </summary>
    public interface IActivityViewItem : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// Gets if the itemview is a mainCategory.
        /// </summary>
        bool IsMainCategory { get; }

        /// <summary>
        /// Gets the description of the item.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the categoryId of the item.
        /// </summary>
        string CategoryId { get; }

        /// <summary>
        /// Gets a collection of itemviewsIds.
        /// </summary>
        IList<string> ViewItemIds { get; }

        /// <summary>
        /// Gets a collection of subViewItems.
        /// </summary>
        List<IActivityViewItem> SubViewItems { get; }

        /// <summary>
        /// Gets whether this activityviewitem has an ad hoc order definition as child.
        /// </summary>
        /// <remarks>
        /// Ad hoc order definitions can be found on child menus in ApHix (Verpleegplan_Handmatige_acties, for example).
        /// </remarks>
        bool HasAdHocOrderDefinition { get; }

        /// <summary>
        /// Gets a value indicating whether it is an input category. True if the category has <see cref="HasAdHocOrderDefinition"/>
        /// or if the catgory contains an item with <see cref="HasAdHocOrderDefinition"/>. 
        /// </summary>
        bool IsInputCategory { get; }
    }
}
