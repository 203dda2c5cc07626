/*
 * Describes a validatable document model that exposes its addressees as a sequence.
 */
using System.Collections.Generic;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Document.Publics.Models
{
    public interface IDocumentObject : IObjectModel, ISupportsValidation
    {
        IEnumerable<IDocumentAddresseeObject> Addressees { get; }
    }
}
