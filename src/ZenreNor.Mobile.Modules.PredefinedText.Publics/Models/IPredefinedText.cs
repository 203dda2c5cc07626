using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.PredefinedText.Publics.Models
{
    /// <summary>
    /// A predefined text snippet that can be offered for a field and expanded.
    /// </summary>
    public interface IPredefinedText : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// Boolean indicating if the predefined text is global.
        /// </summary>
        bool IsGlobal { get; }

        /// <summary>
        /// Description of the predefined text.
        /// </summary>
        string Description { get; }
        string ShortCode { get; }

        /// <summary>
        /// Dictionary whose parameters the snippet draws on.
        /// </summary>
        IPredefinedTextDictionary Dictionary { get; }
    }
}
