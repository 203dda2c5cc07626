using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models
{
    /// <summary>
    /// BusinessModel that represents a CarePlanActivityGroup in ApHix. A shift can be a Morning shift or an evening shift associated with a shiftHandover.
    /// </summary>
    public interface IShift : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// Gets the description of the shift.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the unique shiftId which is required for Activities.
        /// </summary>
        string ShiftId { get; }
    }
}
