/*
 * Wraps one exchange object, registered under model name "METINGEN_FLUIDOUT", as a fluid loss
 * session record. Each property reads one named field through the ObjectModel indexer. CreateField
 * is consulted as fields are built: two field names get nested models built from their exchange
 * data, and every other name falls back to the base field. Reference fields are read with as, so a
 * missing or differently typed value comes back null, and most flags default to false the same
 * way. The remaining properties use direct casts and expect the field to hold a value of that
 * exact type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    [Model("METINGEN_FLUIDOUT")]
    internal class SessionFluidLoss : ObjectModel, ISessionFluidLoss
    {
        public SessionFluidLoss(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Only "FluidOutTemplate" and "VochtVerliesObject" get an object field whose factory wraps
        /// the nested exchange object in FluidLossTemplate or FluidLossDefinition; the matching
        /// properties below depend on this to get those types back through as.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case "FluidOutTemplate":
                    return new ObjectObjectModelField<IFluidLossTemplate>(name, field, obj => new FluidLossTemplate(obj), this);
                case "VochtVerliesObject":
                    return new ObjectObjectModelField<IFluidLossDefinition>(name, field, obj => new FluidLossDefinition(obj), this);
            }

            return base.CreateField(name, field);
        }

        /// <summary>
        /// Checks the raw Value first, so an empty field yields null rather than whatever
        /// DisplayValue would show for it.
        /// </summary>
        public string Description => this["Omschrijving"].Value == null ? null : this["Omschrijving"].DisplayValue;

        public IFluidLossTemplate FluidLossTemplate => this["FluidOutTemplate"].Value as IFluidLossTemplate;
        public IFluidLossDefinition FluidLossDefinition => this["VochtVerliesObject"].Value as IFluidLossDefinition;
        /// <summary>
        /// True for every data template name other than "SessionFluidLoss", including null.
        /// </summary>
        public bool IsInsertedMaterialAvailable => DataSource.DataTemplate != "SessionFluidLoss";
        public IEnumerable<IAnswerSet> AnswerSets => (this["Beantwoordingen"].Value as IEnumerable<IObjectModel>)?.Cast<IAnswerSet>();
        /// <summary>
        /// The explicit interface version calls Cast on AnswerSets and gives null when AnswerSets
        /// is null.
        /// </summary>
        IEnumerable<IObjectModel> ISessionFluidLoss.AnswerSets => AnswerSets?.Cast<IObjectModel>();

        /// <summary>
        /// Reads "EersteBeantwoording" through the explicit interface member and then narrows it; a
        /// value that is an IObjectModel but not an IAnswerSet gives null.
        /// </summary>
        public IAnswerSet FirstAnswerSet => ((ISessionFluidLoss) this).FirstAnswerSet as IAnswerSet;
        IObjectModel ISessionFluidLoss.FirstAnswerSet => this["EersteBeantwoording"].Value as IObjectModel;

        public string FirstAnswerSetQuestionnaireDescriptionOrName => this["EersteBeantwoordingLijstOmschrijvingOfNaam"].DisplayValue;
        public IActionObject Action => this["ActieObject"].Value as IActionObject;
        public IAdministrationMethod AdministrationMethod => this["ToedieningsMethodeObject"].Value as IAdministrationMethod;
        public string AdministrationMethodObjectDescription => (string) this["ToedieningsMethodeObjectOmschrijving"].Value;

        public double VirtualVolume => (double)this["VirtualVolume"].Value;
        public double VirtualTotalVolume => (double)this["VirtualTotalVolume"].Value;

        public bool IsContinuous => this["Doorlopend"].Value as bool? ?? false;
        public bool IsCumulative => this["Cumulatief"].Value as bool? ?? false;
        public string CumulativeOwner => this["CumulatieveEigenaar"].Value as string;
        
        public bool IsLastCumulative => this["IsLastCumulatief"].Value as bool? ?? false;
        /// <summary>
        /// Direct unboxing casts: this line and the similar ones below need the field to hold a
        /// boxed value of exactly that type, and a null in a value-type field does not fall back to
        /// a default the way the as-based flags do.
        /// </summary>
        public DateTime EndDateTime => (DateTime)this["EindDatumTijd"].Value;
        public bool IsWithEndTime => this["MetEindTijd"].Value as bool? ?? false;
        public bool IsClosed => (bool)this["Afgesloten"].Value;
        public bool IsEndOfChain => (bool)this["EindeReeks"].Value;
        public string Remark => (string)this["Opmerking"].Value;
        public bool UseDosageWeight => this["UseDosageWeight"].Value as bool? ?? false;
        public double CalculationWeight => (double)this["CalculationWeight"].Value;
        public IParameterObject CalculationWeightParameter => (IParameterObject)this["CalculationWeightParameter"].Value;

        public IMeasurementSessionInsertedMaterial InsertedMaterial => this["IngebrachtMateriaalObject"]?.Value as IMeasurementSessionInsertedMaterial;
    }
}
