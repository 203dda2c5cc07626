/*
 * A titled list of parameter values forming one segment of a measurement view, validated as a
 * whole.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using System;
    using System.Collections.Generic;

    using Publics.Models;

    internal class MeasurementViewSegment : List<IParameterValue>, IMeasurementViewSegment
    {
        public string Title { get; set; }

        public bool IsValid( Action<string> onError )
        {
            bool result = true;
            // The loop does not stop at the first failure, so every parameter's IsValid runs and
            // can report through onError; an empty segment is valid.
            foreach ( var parameter in this )
            {
                if ( !parameter.IsValid( onError ) )
                {
                    result = false;
                }
            }
            return result;
        }
    }
}
