/*
 * The predicate is applied afresh on every enumeration, so changes to the wrapped template show up
 * on the next pass; Description passes through unfiltered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;

namespace ZenreNor.Mobile.Modules.Measurements.Models.TabularMeasurements
{
    /// <summary>
    /// Wraps a <see cref="IMeasurementTemplate"/> and filters the parameters using a <see cref="Func{IParameter, Boolean}"/> filter.
    /// </summary>
    internal class FilteredMeasurementTemplate : IEnumerable<IParameter>
    {
        private IMeasurementTemplate _measurementTemplate;
        private Func<IParameter, bool> _filter;

        public FilteredMeasurementTemplate(IMeasurementTemplate template, Func<IParameter, bool> filter)
        {
            _measurementTemplate = template;
            _filter = filter;
        }

        public string Description => _measurementTemplate.Description;

        public IEnumerator<IParameter> GetEnumerator()
        {
            // Where is deferred, so the filter runs for each parameter as the caller iterates; a
            // null filter makes this call throw ArgumentNullException.
            return _measurementTemplate.Where(_filter).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
