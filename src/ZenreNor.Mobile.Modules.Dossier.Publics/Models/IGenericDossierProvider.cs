/*
 * Passes a selected generic dossier reference in; the interface offers no getter to read it back.
 */
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Models
{
    public interface IGenericDossierProvider
    {
        HiXObjectReference SelectedGenericDossierId { set; }
    }
}
