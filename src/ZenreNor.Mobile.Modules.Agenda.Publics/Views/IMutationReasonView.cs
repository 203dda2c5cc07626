using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The list of mutation reasons of an agenda to choose from.
    /// </summary>
    public interface IMutationReasonView : IView
    {
    }
}
