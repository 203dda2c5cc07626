using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models
{
    /// <summary>
    /// View on a collection of <see cref="IActivity"/>.
    /// </summary>
    public interface IActivityView : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// Gets a description of the activity view.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the collection of activities.
        /// </summary>
        IEnumerable<IActivityViewItem> ActivityViewItems { get; }
    }
}
