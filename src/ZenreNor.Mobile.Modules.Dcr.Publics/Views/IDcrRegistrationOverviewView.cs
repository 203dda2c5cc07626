using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Views
{
    /// <summary>
    /// The overview of the DCR registrations of the patient for the given functional types.
    /// </summary>
    public interface IDcrRegistrationOverviewView : IView
    {
    }
}
