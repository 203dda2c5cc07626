/*
 * Exposes per-parameter display and input settings, each read from a named field of the exchange
 * object. The settings cover which of four values are shown, required or read-only, automatic mean
 * calculation, the number of decimals and an alternate label.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using System;

    using DDR.Publics.Models;

    using Core;
    using Core.Data;

    using PlatformServices.Shared.Protocol;

    using Publics.Models;

    using ModelAttribute = Core.Data.ModelAttribute;

    [ModelAttribute( "METINGEN_PRMDISPINP" )]
    public class ParameterDisplayOptions : ObjectModel, IParameterDisplayOptions
    {
        public ParameterDisplayOptions( ExchangeObject obj ) : base( obj )
        {
        }

        /// <summary>
        /// The bool properties cast Value directly, so a null or non-bool Value throws on read,
        /// unlike StandardOption, which uses a null-conditional and as.
        /// </summary>
        public bool AutoCalcArteryMean => (bool)this[ "ArterieCalcMean" ].Value;

        public bool AutoCalcMean => (bool)this[ "AutoCalcMean" ].Value;

        public bool AutoCalcMeanCanEdit => (bool)this[ "AutoCalcMeanCanEdit" ].Value;

        /// <summary>
        /// Convert.ToInt32 accepts any convertible value, such as a long or a numeric string, and a
        /// null Value gives 0; a fractional value rounds to the nearest even, so 2.5 gives 2.
        /// </summary>
        public int NumDecimals => Convert.ToInt32( this[ "Decimalen" ].Value );

        /// <summary>
        /// This and OnlySaveValue4WithValue read the same OnlySaveWithValue field, so they always
        /// return the same value.
        /// </summary>
        public bool SaveValue4OnlyWithValue => (bool)this[ "OnlySaveWithValue" ].Value;

        public bool ShowTabularOnly => (bool)this[ "AlleenTabulairTonen" ].Value;

        public bool Value1ReadOnly => (bool)this[ "Value1ReadOnly" ].Value;

        public bool Value1Required => (bool)this[ "Value1Verplicht" ].Value;

        public bool Value1Show => (bool)this[ "Value1Show" ].Value;

        public bool Value2Required => (bool)this[ "Value2Verplicht" ].Value;

        public bool Value2Show => (bool)this[ "Value2Show" ].Value;

        public bool Value3Required => (bool)this[ "Value3Verplicht" ].Value;

        public bool Value3Show => (bool)this[ "Value3Show" ].Value;

        public bool Value4ReadOnly => (bool)this[ "Value4ReadOnly" ].Value;

        public bool Value4Required => (bool)this[ "Value4Verplicht" ].Value;

        public bool Value4Show => (bool)this[ "Value4Show" ].Value;

        public bool OnlySaveValue4WithValue => (bool)this[ "OnlySaveWithValue" ].Value;

        /// <summary>
        /// A direct string cast: a null Value gives null, while a non-string value throws.
        /// </summary>
        public string AlternateLabel => (string)this[ "AfwijkendLabel" ].Value;

        public IChoiceListItem StandardOption => this[ "StandaardKeuzeObject" ]?.Value as IChoiceListItem;

        /// <summary>
        /// Explicit interface member returning the same choice item typed as IObjectModel.
        /// </summary>
        IObjectModel IParameterDisplayOptions.StandardOption => StandardOption;
    }
}
