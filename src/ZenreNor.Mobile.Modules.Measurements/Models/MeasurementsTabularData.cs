/*
 * Models the data behind a tabular measurement overview, each part read from a named field of the
 * exchange object. The parts are a single template or a combined template, the list of
 * measurements and the period information. CreateField maps each of these four field names to a
 * typed field whose factory wraps the nested exchange object in the matching model class, so the
 * properties can cast Value straight to their interfaces. Any other name goes to the base
 * implementation.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using System.Collections.Generic;

    using Core.Data;

    using PlatformServices.Shared.Protocol;

    using Publics.Models;

    public class MeasurementsTabularData : ObjectModel, IMeasurementsTabularData
    {
        public MeasurementsTabularData( ExchangeObject dataSource ) : base( dataSource )
        {
        }

        /// <summary>
        /// Null when the indexer gives no field or its value is not a template; the combined
        /// template and period information are read the same way.
        /// </summary>
        public IMeasurementTemplate MeasurementTemplate => this[ "Sjabloon" ]?.Value as IMeasurementTemplate;

        public IMeasurementCombinedTemplate MeasurementCombinedTemplate => this[ "SjabloonVerzameling" ]?.Value as IMeasurementCombinedTemplate;

        public IEnumerable<IHASMeasurements> Measurements => this[ "Metingen" ].Value as IEnumerable<IHASMeasurements>;

        public IMeasurementsTabularPeriodData PeriodInformation => this[ "PeriodeInformatie" ]?.Value as IMeasurementsTabularPeriodData;

        protected override IObjectModelField CreateField( string name, ExchangeField field )
        {
            switch ( name )
            {
                case "Sjabloon":
                    return new ObjectObjectModelField<IMeasurementTemplate>( name, field, obj => new MeasurementTemplate( obj ), this );
                case "SjabloonVerzameling":
                    return new ObjectObjectModelField<IMeasurementCombinedTemplate>( name, field, obj => new MeasurementCombinedTemplate( obj ), this );
                case "Metingen":
                    // Metingen holds a list, so it gets a collection field whose factory wraps
                    // each element in HASMeasurements, unlike the three single-object fields.
                    return new CollectionObjectModelField<IHASMeasurements>( name, field, obj => new HASMeasurements( obj ), this );
                case "PeriodeInformatie":
                    return new ObjectObjectModelField<IMeasurementsTabularPeriodData>( name, field, obj => new MeasurementsTabularPeriodData( obj ), this );
                default:
                    return base.CreateField( name, field );
            }
        }
    }
}
