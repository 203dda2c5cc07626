using ZenreNor.Mobile.Core.Data;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents an OrderFields.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.ICanBeValidated" />
    /// <seealso cref="ZenreNor.Mobile.Core.Data.IObjectModel" />
    public interface IOrderFields : IObjectModel
    {
        /// <summary>
        /// Collection of order fields belonging to this OrderFields.
        /// </summary>
        IEnumerable<IOrderField> Fields { get; }
    }
}
