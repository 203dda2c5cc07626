/*
 * Wraps a parameter options exchange object whose only exposed content is a nested display options
 * object. CreateField wraps the OptionsObject field's nested object in ParameterDisplayOptions,
 * which lets the property cast its value to IParameterDisplayOptions. Other fields go to the base
 * handling.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using Core.Data;

    using PlatformServices.Shared.Protocol;

    using Publics.Models;

    using ModelAttribute = Core.Data.ModelAttribute;

    [ModelAttribute( "METINGEN_PARAMOPT" )]
    public class ParameterOptionsObject : ObjectModel, IParameterOptionsObject
    {
        public ParameterOptionsObject( ExchangeObject dataSource ) : base( dataSource )
        {
        }

        /// <summary>
        /// Null when the field is absent or its value is not a display options object.
        /// </summary>
        public IParameterDisplayOptions ParameterDisplayOptions => this[ "OptionsObject" ]?.Value as IParameterDisplayOptions;

        protected override IObjectModelField CreateField( string name, ExchangeField field )
        {
            switch ( name )
            {
                case "OptionsObject":
                    return new ObjectObjectModelField<IParameterDisplayOptions>( name, field, obj => new ParameterDisplayOptions( obj ), this );
                default:
                    return base.CreateField( name, field );
            }
        }
    }
}
