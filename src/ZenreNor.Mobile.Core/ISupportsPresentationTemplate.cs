namespace ZenreNor.Mobile.Core
{
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// Represents an ExchangeObject which supports a PresentationTemplate like a default lookup.
    /// </summary>
    public interface ISupportsPresentationTemplate
    {
        /// <summary>
        /// Controls whether a presentation template may be generated for this object.
        /// </summary>
        bool AllowGeneration { get; set; }
    }
}
