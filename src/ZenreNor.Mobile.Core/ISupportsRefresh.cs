namespace ZenreNor.Mobile.Core
{
    using System.Threading.Tasks;

    /// <summary>
    /// Supports RefreshAsync
    /// </summary>
    public interface ISupportsRefresh
    {
        /// <summary>
        /// Updates the content of this control by performing a HiX query.
        /// </summary>
        Task RefreshAsync();
    }
}
