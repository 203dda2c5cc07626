namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using System;
    using System.Collections.Generic;
    using Core.Data;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;

    /// <summary>
    /// Model voor de metingen uit de database van een resultaat van een HAS format.
    /// </summary>
    internal class HASMeasurements : ObjectModel, IHASMeasurements
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataSource">Data source van de HAS Meting</param>
        public HASMeasurements(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        /// <summary>
        /// Maakt een veld op basis van de beschrijving van make model
        ///   
        /// Indien er een onbekend veld wordt opgegeven, wordt standaard altijd een stringveld aangemaakt
        /// </summary>
        /// <param name="name">De naam van het veld</param>
        /// <param name="field">Het segment waarbinnen het veld zit</param>
        /// <returns>Een nieuwe instantie van het veld, of null indien deze niet aangemaakt kon worden</returns>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            // The measurement values arrive as a nested collection; each element becomes a
            // HASMeasurementValue so MeasurementValues can cast the field value to that
            // collection.
            switch (name)
            {
                case "ValuesAsCollection":
                    {
                        return new CollectionObjectModelField<IHASMeasurementValue>(name, field, obj => new HASMeasurementValue(obj), this);
                    }
                // Other names, including the measurement time, use the base field handling.
                default: return base.CreateField(name, field);
            }
        }

        /// <summary>
        /// Tijdstip van de meting
        /// </summary>
        public DateTime MeasurementDateTime => (DateTime?)this["MeetDatumTijd"]?.Value ?? default(DateTime);

        /// <summary>
        /// Waardes van de meting
        /// </summary>
        public IEnumerable<IHASMeasurementValue> MeasurementValues => this["ValuesAsCollection"].Value as IEnumerable<IHASMeasurementValue>;
    }
}
