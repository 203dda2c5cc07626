 namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    ///     Represents something than can be selected.
    /// </summary>
    public interface ISelectableContainer
    {
        /// <summary>
        /// Whether this container is currently selected.
        /// </summary>
        bool IsSelected { get; set; }
    }
}
