/*
 * Represents one parameter of a measurement template, registered under a model name through
 * ModelAttribute. Its code, label, unit, type, description and reference come from the nested
 * parameter object, and the display options object can override the label. CreateField wraps both
 * nested objects as ParameterObject and ParameterDisplayOptions, so the casts in DisplayOptions
 * and ParameterObject succeed. Without a parameter object, the string members return null and Type
 * falls back to the enum default.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using System;

    using Core;
    using Core.Data;

    using PlatformServices.Shared.Protocol;

    using Publics.Enumerations;
    using Publics.Models;

    using ModelAttribute = Core.Data.ModelAttribute;

    [ModelAttribute( "METINGEN_SJAPARAM" )]
    internal class Parameter : ObjectModel, IParameter, ITabularRowProvider
    {
        public Parameter( ExchangeObject obj ) : base( obj )
        {
        }

        public string Code => ParameterObject?.Code;

        private string VariantLabel => DisplayOptions?.AlternateLabel ?? string.Empty;

        public string Label
        {
            get
            {
                // Label priority: a non-empty alternate label from the display options, then
                // ParamLabel, then Label. With alternate "" and ParamLabel "Pulse" the result is
                // "Pulse".
                if ( !String.IsNullOrEmpty( VariantLabel ) )
                {
                    return VariantLabel;
                }
                return !String.IsNullOrEmpty( ParameterObject?.ParamLabel ) ? ParameterObject.ParamLabel : ParameterObject?.Label;
            }
        }

        public string Unit
        {
            get
            {
                // Prefers ParamUnit and falls back to Unit when ParamUnit is null or empty.
                return !String.IsNullOrEmpty( ParameterObject?.ParamUnit ) ? ParameterObject.ParamUnit : ParameterObject?.Unit;
            }
        }

        public ParameterType Type => ParameterObject?.Type ?? default( ParameterType );

        public string Description => ParameterObject?.Description;

        public HiXObjectReference ParameterReference => ParameterObject?.ObjectId;

        public IParameterDisplayOptions DisplayOptions => this[ "DisplayOptiesObject" ].Value as IParameterDisplayOptions;

        public IParameterObject ParameterObject => this[ "ParameterObject" ].Value as IParameterObject;

        /// <summary>
        /// Recomputed from the object id on every read.
        /// </summary>
        public int HashCode => ObjectId.GetHashCode();

        protected override IObjectModelField CreateField( string name, ExchangeField field )
        {
            switch ( name )
            {
                case "DisplayOptiesObject":
                    return new ObjectObjectModelField<IParameterDisplayOptions>( name, field, obj => new ParameterDisplayOptions( obj ), this );
                case "ParameterObject":
                    return new ObjectObjectModelField<IParameterObject>( name, field, obj => new ParameterObject( obj ), this );
                default:
                    return base.CreateField( name, field );
            }
        }
    }
}
