using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Views
{
    /// <summary>
    /// The list of programs of a physician.
    /// </summary>
    public interface IProgramsView : IView
    {
    }
}
