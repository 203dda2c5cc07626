using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Views
{
    /// <summary>
    /// The bed occupation of the chosen organisational units and ward location; also used to select the user's own beds.
    /// </summary>
    public interface IBedOccupationView : IView
    {
    }
}
