/*
 * Reads the core definition of a measurement parameter from named fields of an exchange object.
 * The definition covers its code, labels, units, type, description, option list, default choice
 * and flags. Every read uses a null-conditional, so when the indexer returns null, strings give
 * null, flags give false and decimals give -1.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using DDR.Publics.Models;

    using Core;
    using Core.Data;

    using Extensions;

    using PlatformServices.Shared.Protocol;

    using Publics.Enumerations;
    using Publics.Models;

    using ModelAttribute = Core.Data.ModelAttribute;

    [ModelAttribute( "METINGEN_PARAMS" )]
    internal class ParameterObject : ObjectModel, IParameterObject
    {
        public ParameterObject( ExchangeObject obj ) : base( obj )
        {
        }

        public string Code => this[ "Code" ]?.Value as string;

        /// <summary>
        /// Label and ParamLabel both read the ParamLabel field.
        /// </summary>
        public string Label => this[ "ParamLabel" ]?.Value as string;

        public string Unit => this[ "Eenheid" ]?.Value as string;

        public string ParamLabel => this[ "ParamLabel" ]?.Value as string;

        public string ParamUnit => this[ "ParamEenheid" ]?.Value as string;

        /// <summary>
        /// The nullable cast turns a null Value into false; a Value of another type would still
        /// throw.
        /// </summary>
        public bool HasOptionList => ( (bool?)this[ "MetKeuzeLijst" ]?.Value ).GetValueOrDefault();

        /// <summary>
        /// How the type code string, including null, maps to a ParameterType is left to
        /// EnumerationHelpers.ParameterTypeFromString.
        /// </summary>
        public ParameterType Type => EnumerationHelpers.ParameterTypeFromString( this[ "ParamTypeCode" ]?.Value as string );

        public string Description => this[ "Omschrijving" ]?.Value as string;

        public IChoiceList OptionList => this[ "KeuzeLijst" ]?.Value as IChoiceList;

        IObjectModel IParameterObject.OptionList => OptionList;

        public bool TextOptionEnabled => ( (bool?)this[ "MetVrijeTekst" ]?.Value ).GetValueOrDefault();

        public bool HideScore => ( (bool?)this[ "ScoreAfschermen" ]?.Value ).GetValueOrDefault();

        public IChoiceListItem StandardOption => this[ "StandaardKeuze" ]?.Value as IChoiceListItem;

        IObjectModel IParameterObject.StandardOption => StandardOption;

        public bool IsCalculated => ( (bool?)this[ "IsCalculated" ]?.Value ).GetValueOrDefault();

        /// <summary>
        /// Returns -1 when decimals are absent, distinct from an explicit 0; unlike the
        /// Convert.ToInt32 read in ParameterDisplayOptions, a boxed long cannot unbox to int? and
        /// throws.
        /// </summary>
        public int NumDecimals => ( (int?)this[ "Decimalen" ]?.Value ).GetValueOrDefault( -1 );

        public bool IsScore => ( (bool?)this[ "IsScore" ]?.Value ).GetValueOrDefault();
    }
}
