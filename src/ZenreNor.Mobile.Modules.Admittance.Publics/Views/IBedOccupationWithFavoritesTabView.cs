using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Views
{
    /// <summary>
    /// The bed occupation with a separate tab for the user's own (favorite) beds.
    /// </summary>
    public interface IBedOccupationWithFavoritesTabView : IView
    {
    }
}
