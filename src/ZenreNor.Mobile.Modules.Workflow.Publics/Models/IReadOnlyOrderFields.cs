using ZenreNor.Mobile.Core.Data;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents an OrderFields, but is readonly.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.ICanBeValidated" />
    /// <seealso cref="ZenreNor.Mobile.Core.Data.IObjectModel" />
    public interface IReadOnlyOrderFields : IObjectModel
    {
        /// <summary>
        /// Collection of order fields belonging to this OrderFields.
        /// </summary>
        IEnumerable<IObjectModel> Fields { get; }
    }
}
