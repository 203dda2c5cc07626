using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Views
{
    /// <summary>
    /// The list of admitted (clinical) patients, filtered by ward, physician and specialism.
    /// </summary>
    public interface IAdmittanceView : IView
    {
    }
}
