using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models
{
    /// <summary>
    /// Goal registration is an registration of patientgoals that needs to be achieved during stay.
    /// </summary>
    public interface IGoalRegistration : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// Gets the start date of the goal.
        /// </summary>
        DateTime StartDate { get; }

        /// <summary>
        /// Gets the target date to acchieve the goal.
        /// </summary>
        DateTime TargetDate { get; }

        /// <summary>
        /// Gets a value indicating whether the goal has been completed.
        /// </summary>
        bool IsCompleted { get; }
    }
}
