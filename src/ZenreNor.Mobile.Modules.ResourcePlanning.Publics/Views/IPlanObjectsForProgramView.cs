using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Views
{
    /// <summary>
    /// The list of plan objects of one program.
    /// </summary>
    public interface IPlanObjectsForProgramView : IView
    {
    }
}
