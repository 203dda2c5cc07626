namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using Core.Data;
    using Core.Extensions;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;
    using SystemResources.Publics.Models;
    using SystemResources.Publics.Repositories;

    /// <summary>
    /// Definitie vochtverlies
    /// </summary>
    internal class FluidLossDefinition : ObjectModel, IFluidLossDefinition
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataSource">Data source van de parameterdefinitie.</param>
        public FluidLossDefinition(ExchangeObject dataSource)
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
            // Maps server field names to typed model fields, so each property below gets its typed
            // value back instead of the plain field the base would build.
            switch (name)
            {
                // The standard administration method arrives as a nested server object and is
                // wrapped as an AdministrationMethod model.
                case "ToedieningsMethodeObject":
                    return new ObjectObjectModelField<IAdministrationMethod>(name,
                        field,
                        obj => new AdministrationMethod(obj),
                        this);
                case "WeergaveDecimalenObject":
                    return new ObjectObjectModelField<IDecimalsDisplayDefinition>(name,
                        field,
                        obj => new DecimalsDisplayDefinition(obj),
                        this);
                // The unit is not built here but resolved through the system repository, so it
                // takes whatever specific model that repository returns for the object; a non-unit
                // result becomes null via the cast.
                case "StandaardEenheidObject":
                    return new ObjectObjectModelField<IUnit>(name,
                        field,
                        obj => RepositoryService.GetRepository<ISystemRepository>().GetSpecificModelForExchangeObject(obj) as IUnit,
                        this);
                // Each linked questionnaire entry becomes a DDRObjectRelation, which
                // LinkedQuestionnaireIds reads to collect the questionnaire references.
                case "GekoppeldeVragenlijsten":
                    return new CollectionObjectModelField<IDDRObjectRelation>(name,
                        field,
                        obj => new DDRObjectRelation(obj),
                        this);
                // Same model type as the standard method, but as a collection of all methods
                // available for selection.
                case "AvailablePositionMethods":
                    return new CollectionObjectModelField<IAdministrationMethod>(name,
                        field,
                        obj => new AdministrationMethod(obj),
                        this);
                // Any name not listed falls back to the base field handling.
                default: return base.CreateField(name, field);
            }
        }

        /// <summary>
        /// Omschrijving van de ingevoerde meting
        /// </summary>
        public string Description => this["Omschrijving"]?.DisplayValue;

        /// <summary>
        /// Wordt er voor deze parameter een cumulatief overzicht aangeboden?
        /// </summary>
        public bool Cumulative => (bool)this["Cumulatief"]?.Value;

        /// <summary>
        /// Standaard invoervolume
        /// </summary>
        public double DefaultVolume => (double)this["StandaardVolume"]?.Value;

        /// <summary>
        /// Komt er een eind invoer? Dus de optie ‘tot’ en ‘nog doorgebruikt’.
        /// </summary>
        public bool WithEndTime => (bool)this["MetEindtijd"]?.Value;

        /// <summary>
        /// Is het materiaal doorlopend?
        /// </summary>
        public bool Continuous => (bool)this["Doorlopend"]?.Value;

        /// <summary>
        /// Is de parameter niet te gebruiken voor invoer? Dus geen invoerscherm. Ze wordt dan altijd automatisch ingevoerd
        /// </summary>
        public bool NoInput => (bool)this["GeenInvoerScherm"]?.Value;

        /// <summary>
        /// Moet bij invoer een toedieningsmethode opgegeven worden?
        /// </summary>
        public bool PositionIsMandatory => (bool)this["InvoerenMethodeVerplicht"]?.Value;

        /// <summary>
        /// Wordt er bij het openen van het invoerscherm automatisch “hetzelfde als vorige keer” ingevuld?
        /// </summary>
        public bool PreFillMaterial => (bool)this["MateriaalVoorvullen"]?.Value;

        /// <summary>
        /// Standaard toedieningsmethode
        /// </summary>
        public IAdministrationMethod DefaultPositionObject => this["ToedieningsMethodeObject"]?.Value as IAdministrationMethod;

        /// <summary>
        /// Standaard toedieningsmethode ID
        /// </summary>
        public HiXObjectReference DefaultPositionObjectId => DefaultPositionObject?.ObjectId;

        /// <summary>
        /// Standaard unit met daarbij de berekening van de waarde.
        /// </summary>
        public IUnit UnitVolumeDefinition => this["StandaardEenheidObject"].Value as IUnit;

        /// <inheritdoc cref="IFluidLossDefinition.UnitVolumeDefinition"/>
        IObjectModel IFluidLossDefinition.UnitVolumeDefinition => UnitVolumeDefinition;

        /// <summary>
        /// Verwijzing naar de decimalendefinitie (oftewel: horen er 2 decimalen achter de komma te staan, of niet)
        /// </summary>
        public IDecimalsDisplayDefinition DecimalsDisplayDefinition => this["WeergaveDecimalenObject"].Value as IDecimalsDisplayDefinition;

        /// <summary>
        /// Standaard gekoppelde vragenlijst
        /// </summary>
        public HiXObjectReference DefaultQuestionnaireId => (this["StandardQuestionnaire"]?.Value as IObjectModel)?.ObjectId;

        /// <summary>
        /// Lijst van gekoppelde vragenlijsten waarvan de status uit ODA hierboven gegeven wordt
        /// </summary>
        public IEnumerable<IDDRObjectRelation> LinkedQuestionnaires => (IEnumerable<IDDRObjectRelation>)this["GekoppeldeVragenlijsten"].Value;

        /// <inheritdoc />
        public HiXCollectionReference LinkedQuestionnaireIds => LinkedQuestionnaires?.Select(lq => lq.Questionnaire).ToHiXCollectionReference("VRLIJST_LIJSTDEF");

        /// <summary>
        /// De beschikbare toedieningsmethoden
        /// </summary>
        public IEnumerable<IAdministrationMethod> AvailableAdministrationMethods => (IEnumerable<IAdministrationMethod>)this["AvailablePositionMethods"].Value;
    }
}
