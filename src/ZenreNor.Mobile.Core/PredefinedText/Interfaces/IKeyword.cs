using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.PredefinedText.Interfaces
{
    /// <summary>
    /// Interface for the keyword.
    /// </summary>
    public interface IKeyword
    {
        /// <summary>
        /// The complete sentence of the keyword.
        /// </summary>
        string Sentence { get; }

        /// <summary>
        /// The shortcode of the keyword.
        /// </summary>
        string ShortCode { get; }

        /// <summary>
        /// The priority of the keyword.
        /// A higher number is a higher priority.
        /// </summary>
        float Priority { get; }

        /// <summary>
        /// The current type of the keyword.
        /// </summary>
        IObjectModel CurrentObject { get; }
    }
}
