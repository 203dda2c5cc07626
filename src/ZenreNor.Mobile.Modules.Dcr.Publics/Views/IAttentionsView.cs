using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Views
{
    /// <summary>
    /// The attentions of the patient.
    /// </summary>
    public interface IAttentionsView : IView
    {
    }
}
