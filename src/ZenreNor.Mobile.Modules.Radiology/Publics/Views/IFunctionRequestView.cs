using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Radiology.Publics.Views
{
    /// <summary>
    /// A function request in a workflow.
    /// </summary>
    public interface IFunctionRequestView : IView
    {
    }
}
