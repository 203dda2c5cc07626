using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Balance.Publics.Models
{
    /// <summary>
    /// A fluid balance saved at a validation moment, with links to the validated balances before
    /// and after it.
    /// </summary>
    public interface IValidatedFluidBalance : IObjectModel
    {
        /// <summary>
        /// Gets the fluid balance saved with this validation.
        /// </summary>
        IFluidBalance FluidBalance { get; }

        /// <summary>
        /// Gets the id of the previous validated balance, or null when there is none.
        /// </summary>
        HiXObjectReference PreviousId { get; }

        /// <summary>
        /// Gets the id of the next validated balance, or null when there is none.
        /// </summary>
        HiXObjectReference NextId { get; }
    }
}
