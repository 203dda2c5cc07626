namespace ZenreNor.Mobile.Core
{
    using ZenreNor.Mobile.Core.Data;
    using System.Threading.Tasks;

    /// <summary>
    /// Provides a method validate an object.
    /// </summary>
    public interface ISupportsValidation
    {
        /// <summary>
        /// Validated the object.
        /// </summary>
        Task<ValidationResult> ValidateAsync();
    }
}
