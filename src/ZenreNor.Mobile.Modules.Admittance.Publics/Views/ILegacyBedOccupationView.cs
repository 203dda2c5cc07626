using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Views
{
    /// <summary>
    /// The bed occupation for servers without organisational units, grouped into my beds and all beds.
    /// </summary>
    public interface ILegacyBedOccupationView : IView
    {
    }
}
