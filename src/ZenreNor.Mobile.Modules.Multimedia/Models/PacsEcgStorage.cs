/*
 * Wraps an ECG storage object, exposing its current text, its measurements and a fixed selection
 * of six measurements for display. CreateField makes "Measurements" a collection field whose items
 * are wrapped in PacsEcgMeasurement. Measurements copies that field into a new collection on each
 * read. GetMeasurementsForView picks entries from it by code, and MeasurementsForView caches the
 * picked list once it can be built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
    /// <summary>
    /// Represents a single ECG storage.
    /// </summary>
    [Model("PACS_ECGSTORAGE")]
    public class PacsEcgStorage : ObjectModel, IPacsEcgStorage
    {
        /// <summary>
        /// Cache for MeasurementsForView; it stays null until the measurements field yields a
        /// collection.
        /// </summary>
        ObservableCollection<IPacsEcgMeasurement> _measurementForView;

        public PacsEcgStorage(ExchangeObject dataSource) : base(dataSource) { }

        /// <inheritdoc />
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case "Measurements":
                    return new CollectionObjectModelField<IPacsEcgMeasurement>(name, field, x => new PacsEcgMeasurement(x), this);
            }

            return base.CreateField(name, field);
        }

        /// <summary>
        /// Returns a collection containing the last measured measurements
        /// </summary>
        /// <returns>Collection unique measurementvalues</returns>
        private IEnumerable<IPacsEcgMeasurement> GetMeasurementsForView()
        {
            // Each use of Measurements below builds a fresh copy of the field's collection, one
            // per lookup.
            if(this.Measurements == null)
            {
                return null;
            }

            var base_list = new ObservableCollection<IPacsEcgMeasurement>();

            // Codes are compared ignoring case, and the first match wins.
            var Frequency = this.Measurements.FirstOrDefault(x => x.Code.Equals("VRate", StringComparison.OrdinalIgnoreCase));
            // The matched VRate entry is renamed on the item object itself, so it is shown under
            // the code "Frequency".
            if (Frequency != null)
                Frequency.Code = "Frequency";
            // A missing code still adds a null entry, so the list always has six slots in this
            // order: frequency, PR interval, QRS duration, QRS axis, QT interval, QTc interval.
            // For example, with only VRate and QT Interval present, slots 0 and 4 hold items and
            // the other four are null.
            base_list.Add(Frequency);

            base_list.Add(this.Measurements.FirstOrDefault(x => x.Code.Equals("PR Interval", StringComparison.OrdinalIgnoreCase)));
            base_list.Add(this.Measurements.FirstOrDefault(x => x.Code.Equals("QRS Duration", StringComparison.OrdinalIgnoreCase)));
            base_list.Add(this.Measurements.FirstOrDefault(x => x.Code.Equals("QRS Axis", StringComparison.OrdinalIgnoreCase)));
            base_list.Add(this.Measurements.FirstOrDefault(x => x.Code.Equals("QT Interval", StringComparison.OrdinalIgnoreCase)));
            base_list.Add(this.Measurements.FirstOrDefault(x => x.Code.Equals("QTc Interval", StringComparison.OrdinalIgnoreCase)));           

            return base_list;
        }

        #region IPacsEcgStorage

        /// <inheritdoc />
        public string CurrentText
        {
            // A null field value gives an empty string; anything else is shown through its
            // ToString.
            get { return this["CurrentText"].Value?.ToString() ?? string.Empty; }
        }

        /// <inheritdoc />
        public ObservableCollection<IPacsEcgMeasurement> Measurements
        {
            get
            {
                // Each read returns a new collection, or null when the field is missing or not an
                // enumerable of measurements. HasMeasurements relies on that null to report false.
                if (this["Measurements"].Value is IEnumerable<IPacsEcgMeasurement> measurements)
                   return new ObservableCollection<IPacsEcgMeasurement>(measurements);
                return null;
            }
        }

        /// <inheritdoc />
        public ObservableCollection<IPacsEcgMeasurement> MeasurementsForView
        {
            // When GetMeasurementsForView returns null, an empty collection is returned and nothing
            // is cached, so the list is built once the measurements field has a value.
            get
            {
                // Once cached, the list no longer follows later changes to the measurements field.
                return _measurementForView ?? (GetMeasurementsForView() is IEnumerable<IPacsEcgMeasurement> items
                    ? (_measurementForView = new ObservableCollection<IPacsEcgMeasurement>(items))
                    : new ObservableCollection<IPacsEcgMeasurement>());
            }
        }

        /// <inheritdoc />

        public bool HasMeasurements => this.Measurements?.Count > 0;

        #endregion
    }
}
