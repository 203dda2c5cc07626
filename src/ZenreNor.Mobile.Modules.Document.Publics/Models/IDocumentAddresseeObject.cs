/*
 * Describes a validatable document addressee that exposes its send option as text.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Document.Publics.Models
{
    public interface IDocumentAddresseeObject : IObjectModel, ISupportsValidation
    {
        string SendOption { get; }
    }
}
