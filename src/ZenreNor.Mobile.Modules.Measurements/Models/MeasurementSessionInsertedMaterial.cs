namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using Core.Data;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;

    /// <summary>
    /// De gekoppelde ingebracht materialen vanuit MEDLOG, inclusief de materiaalspecifieke gegevens.
    /// </summary>
    [Model("METINGEN_SESSINGM")]
    public class MeasurementSessionInsertedMaterial : ObjectModel, IMeasurementSessionInsertedMaterial
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataSource">Data source van de parameterdefinitie.</param>
        public MeasurementSessionInsertedMaterial(ExchangeObject dataSource) : base(dataSource)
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
            // The material is a nested server object wrapped as InsertedMaterialDefinition, which
            // Definition reads back through a cast.
            if (name=="MateriaalObject")
            {
                return new ObjectObjectModelField<IInsertedMaterialDefinition>(name, field, obj => new InsertedMaterialDefinition(obj), this);
            }

            // Other names fall back to the base field handling.
            return base.CreateField(name, field);
        }

        /// <inheritdoc />
        public IInsertedMaterialDefinition Definition => this["MateriaalObject"].Value as IInsertedMaterialDefinition;
    }
}
