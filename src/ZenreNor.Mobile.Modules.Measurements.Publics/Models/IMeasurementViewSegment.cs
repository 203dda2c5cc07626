using System;
using System.Collections.Generic;
namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// Interface for MeasurementViewSegment
    /// </summary>
    public interface IMeasurementViewSegment : IList<IParameterValue>
    {
        /// <summary>
        /// The segment which has all parameters to show for a measurement
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Checks whether the segment is valid by evaluating the validity of each parameter value which has a errorlevel above warning
        /// </summary>
        /// <param name="onError"></param>
        /// <returns></returns>
        bool IsValid(Action<string> onError);
    }
}
