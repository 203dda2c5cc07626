using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents a wrapper of a SimpleDefinition
    /// </summary>
    public interface ISimpleOrderItemWrapper
    {
        /// <summary>
        /// Gets the simple definition.
        /// </summary>
        ISimpleDefinition SimpleDefinition { get; }
        
        /// <summary>
        /// Indicates if an order has been created.
        /// </summary>
        bool HasCreatedOrder { get; }

        /// <summary>
        /// Indicates if there is a advanced settings page
        /// </summary>
        bool HasAdvancedSettings { get; }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns>Instance of <see cref="ValidationResult"/>.</returns>
        ValidationResult Validate();
    }
}
