namespace ZenreNor.Mobile.Core.Data
{
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// A type that can validate itself, as well as contain the validation results.
    /// </summary>
    public interface ICanBeValidated
    {
        /// <summary>
        /// Gets the results of the validation.
        /// </summary>
        ValidationResults ValidationResults { get; }
    }
}
