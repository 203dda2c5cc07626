using System;

namespace ZenreNor.Mobile.Core.Filtering
{
    /// <summary>
    /// Basic functionality for the filter.
    /// </summary>
    public interface IFilter
    {
        /// <summary>
        /// Gets the id of the filter.
        /// </summary>
        /// <value>
        /// Id of the filter.
        /// </value>
        string Id { get; }

        /// <summary>
        /// Gets the Type of the selected filter object.
        /// </summary>
        /// <value>
        /// Type of the selected filter object.
        /// </value>
        Type Type { get; }

        /// <summary>
        /// Gets or sets the selected object.
        /// </summary>
        /// <value>
        /// Selected object.
        /// </value>
        object SelectedObject { get; set; }
    }
}
