using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// Represents a container of local filter values.
    /// </summary>
    /// <remarks>
    /// Empty filters are not stored in this object.
    /// </remarks>
    /// <seealso cref="FilterValue"/>
    [Serializable]
    [DataContract]
    [DebuggerDisplay("FilterValues ({" + nameof(Values) + ".Count})")]
    internal class FilterValues
    {
        /// <summary>
        /// The filter values.
        /// </summary>
        [DataMember]
        [NotNull]
        public List<FilterValue> Values { get; set; } = new List<FilterValue>();

        /// <summary>
        /// Checks if the container contains a filter value for a certain filter.
        /// </summary>
        /// <param name="id">
        /// The unique identifier of the filter.
        /// </param>
        /// <returns>
        /// True when the container contains a filter value for the filter with the provided id;
        /// otherwise, false.
        /// </returns>
        [Pure]
        internal bool ContainsId([NotNull] string id)
        {
            // Ids match ignoring case, so "Status" and "status" count as the same filter; a null
            // id matches only an entry whose Id is also null.
            return Values.Any(value => string.Equals(value.Id, id, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Gets the filter value for the filter with a certain id.
        /// </summary>
        /// <param name="id">
        /// The unique identifier of the filter.
        /// </param>
        /// <returns>
        /// The filter value with the given id, or null when there is no filter value for the filter.
        /// </returns>
        [CanBeNull]
        [Pure]
        internal object GetValue([NotNull] string id)
        {
            // The null check makes a null id throw here rather than return null, which would read
            // as the filter having no value.
            if (id == null)
                throw new ArgumentNullException(nameof(id));
            
            // SingleOrDefault throws InvalidOperationException when two stored values share an id
            // differing only by case, so ids must stay unique under case-insensitive comparison.
            return Values.SingleOrDefault(value => string.Equals(value.Id, id, StringComparison.OrdinalIgnoreCase))?.UntypedValue;
        }
    }
}
