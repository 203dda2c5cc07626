using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Core.Filtering
{
    /// <summary>
    /// A filter option containing a searchbar.
    /// </summary>
    public sealed class SearchBarFilterOption : Filter
    {
        /// <summary>
        /// The parameterless constructor builds a search bar with no id, placeholder or text.
        /// </summary>
        internal SearchBarFilterOption() : this(null)
        {
        }

        /// <summary>
        /// </summary>
        /// <param name="id">The optional id. This property can be used to identify the option set by the user. </param>
        /// <param name="placeholder">The placeholder text.</param>
        /// <param name="searchText">The text.</param>
        public SearchBarFilterOption(string id, string placeholder = null, string searchText = null) : base(id, null, null, placeholder, null, searchText, null, FilterOperator.Equal, false, false, false, true)
        {
        }
    }
}
