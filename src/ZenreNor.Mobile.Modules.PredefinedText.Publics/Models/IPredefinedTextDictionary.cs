/*
 * Describes a predefined text's dictionary as a validatable object model exposing parameters, each
 * carrying a linked type id.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.PredefinedText.Publics.Models
{
    public interface IPredefinedTextDictionary : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        IEnumerable<IPredefinedTextParameter> Parameters { get; }
    }

    public interface IPredefinedTextParameter : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        string LinkedTypeId { get; }
    }
}
