namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using System.Collections.Generic;
    using Core.Data;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;

    /// <summary>
    /// Vochtverlies template
    /// </summary>
    internal class FluidLossTemplate : ObjectModel, IFluidLossTemplate
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataSource">Data source van de parameterdefinitie.</param>
        public FluidLossTemplate(ExchangeObject dataSource)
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
            // Both questionnaire fields wrap their server objects as DDRObjectRelation, once as a
            // collection and once as a single object, matching the two properties below.
            switch (name)
            {
                case "Questionnaires":
                    return new CollectionObjectModelField<IDDRObjectRelation>(name,
                        field,
                        obj => new DDRObjectRelation(obj),
                        this);
                case "StandardQuestionnaire":
                    return new ObjectObjectModelField<IDDRObjectRelation>(name,
                        field,
                        obj => new DDRObjectRelation(obj),
                        this);
                // Other names fall back to the base field handling.
                default: return base.CreateField(name, field);
            }
        }

        /// <summary>
        /// De DDR relaties waarmee de template gekoppeld kan worden
        /// </summary>
        public IEnumerable<IDDRObjectRelation> Questionnaires => this["Questionnaires"].Value as IEnumerable<IDDRObjectRelation>;

        /// <inheritdoc />
        public IDDRObjectRelation DefaultQuestionnaire => this["StandardQuestionnaire"].Value as IDDRObjectRelation;
    }
}
