using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// The parameters of an action link as named values.
    /// </summary>
    public sealed class ParameterValueCollection : ReadOnlyCollection<IParameterValue>
    {
        /// <summary>
        /// A shared empty collection.
        /// </summary>
        internal static ParameterValueCollection Empty { get; } = new ParameterValueCollection(Enumerable.Empty<ActionLinkParameter>());

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterValueCollection"/> class.
        /// </summary>
        internal ParameterValueCollection(IEnumerable<ActionLinkParameter> parameters) : base(parameters.Cast<IParameterValue>().ToList())
        {
        }
    }
}
