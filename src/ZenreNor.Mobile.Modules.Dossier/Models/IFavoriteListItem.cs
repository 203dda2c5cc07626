/*
 * Favorite list entry: an object model that supports and can undergo validation, and exposes its
 * patient.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;

namespace ZenreNor.Mobile.Modules.Dossier.Models
{
    public interface IFavoriteListItem : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        IPatientObject Patient { get; }
    }
}
