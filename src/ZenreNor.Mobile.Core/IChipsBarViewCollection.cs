namespace ZenreNor.Mobile.Core
{
    using System.Threading.Tasks;

    /// <summary>
    /// Interface of the chipsbarview for the view behind.
    /// </summary>
    internal interface IChipsBarViewCollection
    {
        /// <summary>
        /// Determines whether the chipbarview is visible in the UI.
        /// </summary>
        bool IsVisible { get; }

        /// <summary>
        /// Excecutes chipsbar view command.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        Task ChipsBarViewCommandExecutedAsync(object obj);
    }
}
