/*
 * A validatable object model that exposes a linked predefined text, a description, a short code
 * and a dictionary link.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.PredefinedText.Interfaces
{
    public interface IPredefinedTextExecutor : IObjectModel, ISupportsValidation
    {
        IObjectModel PredefinedText { get; }

        string Description { get; }

        string ShortCode { get; }

        IObjectModel DictionaryLink { get; }
    }
}
