namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using Core.Data;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;

    /// <summary>
    /// Inhoud van een sjabloon
    /// </summary>
    public class MeasurementCombinedTemplateContent : ObjectModel, IMeasurementCombinedTemplateContent
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="obj">De datasource</param>
        public MeasurementCombinedTemplateContent(ExchangeObject obj)
            : base(obj)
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
            // The template of this content entry is a nested server object wrapped as a
            // MeasurementTemplate.
            if (name == "SjabloonObject")
            {
                return new ObjectObjectModelField<IMeasurementTemplate>(name, field, dataSource => new MeasurementTemplate(dataSource), this);
            }

            // Other names, including the sort order, use the base field handling.
            return base.CreateField(name, field);
        }

        /// <inheritdoc />
        public string SortOrder => this["Volgorde"]?.Value as string;

        /// <inheritdoc />
        public IMeasurementTemplate MeasurementTemplateObject => this["SjabloonObject"]?.Value as IMeasurementTemplate;
    }
}
