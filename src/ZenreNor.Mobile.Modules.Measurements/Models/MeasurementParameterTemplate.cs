/*
 * Wraps an exchange object holding a titled group of parameter values and lets callers enumerate
 * that group directly. The values come from the ParameterValuesExtended field, cast item by item.
 * Enumeration swaps in an empty sequence when that field is missing, so a foreach never meets
 * null, while the property itself can still return null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    /// <summary>
    /// ExchangeObject model representing a measurement parameterTemplate
    /// </summary>
    [Model("METINGEN_METPARSJA")]
    public class MeasurementParameterTemplate : ObjectModel, IMeasurementParameterTemplate, IEnumerable<IParameterValueExtended>
    {
        public MeasurementParameterTemplate(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets Title from model.
        /// </summary>
        public string Title => this["Titel"]?.Value as string;

        /// <summary>
        /// Gets ParameterValuesExtended etc.
        /// </summary>
        public IEnumerable<IParameterValueExtended> ParameterValuesExtended => (this["ParameterValuesExtended"]?.Value as IEnumerable)?.Cast<IParameterValueExtended>();

        /// <inheritdoc/>
        public IEnumerator<IParameterValueExtended> GetEnumerator() => (ParameterValuesExtended ?? Enumerable.Empty<IParameterValueExtended>()).GetEnumerator();

        /// <summary>
        /// Non-generic enumeration forwards to the generic one, so both yield the same values.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
