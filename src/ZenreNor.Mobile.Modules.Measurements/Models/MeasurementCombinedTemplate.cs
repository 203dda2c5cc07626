namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Core.Data;
    using Core.Extensions;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;

    /// <summary>
    /// Combinatiesjabloon
    /// </summary>
    public class MeasurementCombinedTemplate : ObjectModel, IMeasurementCombinedTemplate
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="datasource">De datasource van de combinatie sjabloon</param>
        public MeasurementCombinedTemplate(ExchangeObject datasource)
            : base(datasource)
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
            // The templates in the combination come as a collection of content objects, each
            // wrapped as MeasurementCombinedTemplateContent.
            if (name == "MetingenSjablonen")
            {
                return new CollectionObjectModelField<IMeasurementCombinedTemplateContent>(name, field, obj => new MeasurementCombinedTemplateContent(obj), this);
            }

            // Other names fall back to the base field handling.
            return base.CreateField(name, field);
        }

        /// <inheritdoc />
        public IEnumerator<IMeasurementTemplate> GetEnumerator()
        {
            // Yields the template of each content object in the order the collection has;
            // SortOrder is not used here. When the field is missing an empty enumerator is
            // returned.
            return (MeasurementTemplateContentObjects?.Select(mtco => mtco.MeasurementTemplateObject) ?? Enumerable.Empty<IMeasurementTemplate>()).GetEnumerator();
        }

        /// <inheritdoc />
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator uses the same sequence.
            return GetEnumerator();
        }

        /// <inheritdoc />
        public string Description => this["Omschrijving"]?.Value as string;

        /// <inheritdoc />
        public string TypeId => this["KoppelID"]?.Value as string;

        /// <inheritdoc />
        public IEnumerable<IMeasurementCombinedTemplateContent> MeasurementTemplateContentObjects => this["MetingenSjablonen"]?.Value as IEnumerable<IMeasurementCombinedTemplateContent>;
    }
}
