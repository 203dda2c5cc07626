using System;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Core.Filtering
{
    /// <summary>
    /// A filter option in which the user picks a date or leaves it empty.
    /// </summary>
    public sealed class EmptyDateFilterOption : Filter
    {
        /// <summary>
        /// The parameterless constructor builds an option with no id, title or field and an empty date.
        /// </summary>
        internal EmptyDateFilterOption() : this(null, null, null)
        {
        }

        /// <summary>
        /// </summary>
        /// <param name="id">The optional id. This property can be used to identify the option set by the user. </param>
        /// <param name="title">The title of the option.</param>
        /// <param name="field">The optional field to filter on.</param>
        /// <param name="displayField">The optional display field of the option.</param>
        /// <param name="selectedObject">The default object.</param>
        /// <param name="isRequired">Is the filter required to be filled by the user.</param>
        /// <param name="save">Should the value the user has entered to be saved.</param>
        /// <param name="isPrimary">Is the filter a primary filter, which means it will not be behind the expander.</param>
        /// <param name="showAsExtraRow">Will show an extra row with content. This row will always be shown when the screen is initialized.</param>
        public EmptyDateFilterOption(string id, string title, string field, object displayField = null, DateTime? selectedObject = null, bool isRequired = false, bool save = true, bool isPrimary = false, bool showAsExtraRow = false) : base(id, title, null, displayField, field, selectedObject, null, FilterOperator.Equal, isPrimary, isRequired, save, showAsExtraRow)
        {
        }
    }
}
