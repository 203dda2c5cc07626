using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.FormManager.Publics.Models
{
    /// <summary>
    /// The data of one screen of a composite form.
    /// </summary>
    public interface ICompositeFormScreenData : IObjectModel
    {
        /// <summary>
        /// The action link stream that opens the screen on mobile; empty when the screen is not prepared.
        /// </summary>
        string MobileScreenInfo { get; }

        /// <summary>
        /// The screen.
        /// </summary>
        ICompositeFormScreen Screen { get; }
    }
}
