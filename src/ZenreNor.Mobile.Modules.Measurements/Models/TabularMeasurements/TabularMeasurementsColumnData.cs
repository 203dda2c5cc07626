using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Extensions;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models.TabularMeasurements;
using ZenreNor.PlatformServices.Shared.Protocol;
using static ZenreNor.PlatformServices.Shared.SharedConstants;

namespace ZenreNor.Mobile.Modules.Measurements.Models.TabularMeasurements
{
    /// <inheritdoc cref="ITabularMeasurementsColumnData"/>
    ///
    /// <remarks>
    /// A model object transfer message can have 0 or more <see cref="PostModelObject"/>s in <see cref="PostModelObject.ChildModelObjects"/>. Each child is of <see cref="ExchangeObjectDescription.ModelName"/>
    /// <see cref="TabularMeasurementsValue"/>. These objects contain both the <see cref="ITabularMeasurementsValue.TemplateParameter"/> and <see cref="ITabularMeasurementsValue.TabularText"/>. We don't know at runtime which <see cref="ITabularMeasurementsValue"/>
    /// belongs to which <see cref="IParameter"/>, so we generate a map upon object creation. An <see cref="IParameter"/> may have no value (if the <see cref="ITabularMeasurementsValue"/> has no <see cref="ITabularMeasurementsValue.TabularText"/>),
    /// in this case `[]` will return <see cref="DummyTabularMeasurementsValue"/> rather than null. The <see cref="ITabularMeasurementsValue.TemplateParameter"/> of the <see cref="DummyTabularMeasurementsValue"/> instance will be null and its <see cref="ITabularMeasurementsValue.TabularText"/> will be "-".
    /// </remarks>
    [Model("METINGEN_METPAGEABLE")]
    public class TabularMeasurementsColumnData : ObjectModel, ITabularMeasurementsColumnData
    {
        /// <summary>
        /// Built lazily on first index access and never rebuilt, so later changes to Values are not
        /// reflected.
        /// </summary>
        private Dictionary<int, ITabularMeasurementsValue> _dictionary;


        public TabularMeasurementsColumnData(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public DateTime MeasurementDateTime => (DateTime?)this["DateTime"]?.Value ?? CSDateTime.CSEMPTYDT;

        /// <inheritdoc />
        public IEnumerable<ITabularMeasurementsValue> Values => ((IEnumerable)this["Values"]?.Value)?.Cast<ITabularMeasurementsValue>();

        /// <summary>
        /// Get the parameter with the given key from <see cref="Values"/>
        /// </summary>
        public ITabularMeasurementsValue this[int hashCode]
        {
            // Values being null makes the first lookup throw, as does any value whose
            // TemplateParameter is null.
            get
            {
                if (_dictionary == null)
                {
                    //It's possible to have multiple child objects for a given templateParameter. We don't want to throw unexpected exceptions because of this (such as with ToDictionary), so we create a dictionary which may be unreliable,
                    //but will at least work.
                    _dictionary = Values.GroupBy(val => val.TemplateParameter.ObjectId.GetHashCode()).ToDictionary(group => group.Key, group => group.Last());
                }

                // A matched value with empty text is treated like a missing one and gets the
                // shared placeholder.
                if (_dictionary.TryGetValue(hashCode, out var value))
                {
                    if (!string.IsNullOrEmpty(value.TabularText))
                    {
                        return value;
                    }
                }

                // The placeholder is static and shared by all columns. Creating it lazily is not
                // synchronised, so concurrent first access may build two, which is harmless
                // because it holds no state.
                return _dummyTabularMeasurementsValue ?? (_dummyTabularMeasurementsValue = new DummyTabularMeasurementsValue());
            }
        }

        /// <summary>
        /// Shared across instances because it holds no state.
        /// </summary>
        private static DummyTabularMeasurementsValue _dummyTabularMeasurementsValue;
    }
}
