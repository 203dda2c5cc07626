using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels
{
    /// <summary>
    /// A region field that wraps a single view/view model pair; its data template is registered by type.
    /// </summary>
    public interface IViewViewModelPairWrapper
    {
        /// <summary>
        /// The wrapped view/view model pair.
        /// </summary>
        IViewViewModelPair Target { get; }
    }
}
