using System;
using System.Collections.Generic;

using ZenreNor.PlatformServices.Analytics.Contracts;

namespace ZenreNor.Mobile.Analytics
{

    /// <summary>
    /// Provides data associated with the <see cref="ActionMeasurement"/> objects that were created.
    /// </summary>
    internal sealed class ActionMeasurementsCreatedEventArgs : EventArgs
    {

        /// <summary>
        /// Gets the action measurements that were created.
        /// </summary>
        public IEnumerable<ActionMeasurement> ActionMeasurements { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionMeasurementsCreatedEventArgs"/> class with the specified <see cref="ActionMeasurement"/> collection.
        /// </summary>
        /// <param name="actionMeasurements">The specified <see cref="ActionMeasurement"/> collection.</param>
        internal ActionMeasurementsCreatedEventArgs(IEnumerable<ActionMeasurement> actionMeasurements)
        {
            // The sequence is stored as given; the analyzer passes an array, so handlers see the
            // same measurements that are sent in that flush.
            ActionMeasurements = actionMeasurements;
        }
    }
}
