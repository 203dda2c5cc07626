using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Core.Filtering
{
    /// <summary>
    /// A filter option in which the user selects several objects of a list.
    /// </summary>
    public sealed class CollectionFilterOption : Filter
    {
        /// <summary>
        /// The parameterless constructor builds an option whose id, title, items source, display
        /// field and field are all null, with every other argument at its default.
        /// </summary>
        internal CollectionFilterOption() : this(null, null, null, null, null)
        {
        }

        /// <summary>
        /// </summary>
        /// <param name="id">The optional id. This property can be used to identify the option set by the user. </param>
        /// <param name="title">The title of the option.</param>
        /// <param name="itemsSource">
        /// The list of objects the user can select. These should correspond to the objects in the collection defined by the service.
        /// </param>
        /// <param name="displayField">The fields the user should be able to modify.</param>
        /// <param name="field">Defines which field this filter should filter on.</param>
        /// <param name="selectedObject">The list of objects that should be selected upon initialization of the filter. Should correspond to the objects in the itemsSource.</param>
        /// <param name="filterOperator">The operator that should be used for evaluating the filter.</param>
        /// <param name="isPrimary">Is the filter a primary filter, which means it will not be behind the expander.</param>
        /// <param name="isRequired">Is the filter required to be filled by the user.</param>
        /// <param name="save">Should the value the user has entered to be saved.</param>
        /// <param name="showAsExtraRow">Will show an extra row with content. This row will always be shown when the screen is initialized.</param>
        public CollectionFilterOption(string id, string title, object itemsSource, object displayField, string field, object selectedObject = null, FilterOperator filterOperator = FilterOperator.Contains, bool isPrimary = false, bool isRequired = false, bool save = true, bool showAsExtraRow = false) : base(id, title, itemsSource, displayField, field, selectedObject, null, filterOperator, isPrimary, isRequired, save, showAsExtraRow)
        {
        }
    }
}
