using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Core.Filtering
{
    /// <summary>
    /// A filter option the user switches on or off.
    /// </summary>
    public sealed class BooleanFilterOption : Filter
    {
        /// <summary>
        /// The parameterless constructor builds a switch with no id, title or field that is not set.
        /// </summary>
        internal BooleanFilterOption() : this(null, null, null)
        {
        }

        /// <summary>
        /// </summary>
        /// <param name="id">The optional id. This property can be used to identify the option set by the user. </param>
        /// <param name="title">The title of the option.</param>
        /// <param name="field">The optional field to filter on.</param>
        /// <param name="selectedObject">The value the switch starts with.</param>
        /// <param name="isPrimary">Is the filter a primary filter, which means it will not be behind the expander.</param>
        /// <param name="isRequired">Is the filter required to be filled by the user.</param>
        /// <param name="save">Should the value the user has entered to be saved.</param>
        /// <param name="showAsExtraRow">Will show an extra row with content. This row will always be shown when the screen is initialized.</param>
        public BooleanFilterOption(string id, string title, string field, bool? selectedObject = null, bool isPrimary = false, bool isRequired = false, bool save = true, bool showAsExtraRow = false) : base(id, title, null, null, field, selectedObject, null, FilterOperator.Equal, isPrimary, isRequired, save, showAsExtraRow)
        {
        }
    }
}
