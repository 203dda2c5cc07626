using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models.Enums;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models
{
    /// <summary>
    /// Represents an activity by means of a planned order.
    /// </summary>
    public interface IActivity : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// Category is needed for the combination of the shared MyShiftBedOccupation and the region.
        /// Only available in shared MyShiftBedOccupation. 
        /// </summary>
        string CategoryId { get; }

        /// <summary>
        /// Planned activity date.
        /// </summary>
        DateTime DateTime { get; }

        /// <summary>
        /// Type of activity.
        /// </summary>
        ActivityType ActivityType { get; }

        /// <summary>
        /// Order associated with this nursing activity.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The order associated with this nursing activity.
        /// </para>
        /// <para>
        /// The order is not available if the activity type is unknown. <br/>
        /// The order is available if the activity type is order, note or appointment.
        /// </para>
        /// </remarks>
        IOrderWithRepetition Order { get; }

        /// <summary>
        /// State of the nursing activity order.
        /// </summary>
        OrderState OrderState { get; }

        /// <summary>
        /// Indicates under what circumstances this activity can take place.
        /// If true, activity can take place at or before planned time.
        /// If false, activity can only take place at planned time.
        /// </summary>
        bool NotExactTime { get; }

        /// <summary>
        /// Indicates whether the activity has a result object associated with it.
        /// </summary>
        bool HasPossibleResultObject { get; }

        /// <summary>
        /// The result object associated with this activity, if available.
        /// </summary>
        IObjectModel ResultObject { get; }
    }
}
