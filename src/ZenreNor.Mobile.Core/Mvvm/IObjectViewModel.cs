using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// Interface for the object view model.
    /// </summary>
    public interface IObjectViewModel : IViewModel, ISupportsInitialization, ISupportsRefresh
    {
        /// <summary>
        /// A specific instance of an object that can be edited.
        /// For this instance the view model was instantiated.
        /// </summary>
        IObjectModel CurrentObject { get; }
    }
}
