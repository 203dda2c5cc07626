/*
 * Wraps an exchange object as a measurement template. Its code, description and link id are read
 * from named fields. Its numeric parameters are exposed both through Parameters and by enumerating
 * the template itself. CreateField turns the ParametersNumeriek field into a collection of
 * Parameter models, which is what lets Parameters cast the field value to IEnumerable<IParameter>.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Core;
    using Core.Data;

    using PlatformServices.Shared.Protocol;

    using Publics.Models;

    public class MeasurementTemplate : ObjectModel, IMeasurementTemplate, IEnumerable<IParameter>
    {
        public MeasurementTemplate( ExchangeObject dataSource ) : base( dataSource )
        {
        }

        public string TemplateId => this[ "SjabloonCode" ].Value as string;

        public string Description => this[ "Omschrijving" ].Value as string;

        public string TypeId => this[ "KoppelID" ].Value as string;

        /// <summary>
        /// Null when the indexer gives no field or the value is not a parameter sequence;
        /// GetEnumerator turns that null into an empty sequence.
        /// </summary>
        public IEnumerable<IParameter> Parameters => this[ "ParametersNumeriek" ]?.Value as IEnumerable<IParameter>;

        public IEnumerator<IParameter> GetEnumerator()
        {
            // Yields an empty sequence when the template has no parameter list.
            return ( Parameters ?? Enumerable.Empty<IParameter>() ).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected override IObjectModelField CreateField( string name, ExchangeField field )
        {
            switch ( name )
            {
                case "ParametersNumeriek":
                    // The factory wraps each nested exchange object of the list in a new
                    // Parameter, and this template is passed to the field along with it.
                    return new CollectionObjectModelField<IParameter>( name, field, obj => new Parameter( obj ), this );
                default:
                    return base.CreateField( name, field );
            }
        }
    }
}
