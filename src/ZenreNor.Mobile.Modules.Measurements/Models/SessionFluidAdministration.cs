/*
 * Exposes a fluid administration record from an exchange object as typed, read-only properties. A
 * custom field factory makes the definition field yield FluidAdministrationDefinition objects, and
 * all other fields use the base factory. The questionnaire provider is picked by the record's data
 * template name and cached once found. Scalar getters fall back to 0, an empty string or null when
 * a field is missing.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    [Core.Data.Model("METINGEN_FLUIDIN")]
    internal class SessionFluidAdministration : ObjectModel, ISessionFluidAdministration
    {
        public SessionFluidAdministration(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        private IQuestionnaireProvider _questionnaireProvider;

        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            // Only "VochtToedieningObject" gets a special field: each raw object is wrapped in a
            // FluidAdministrationDefinition, with this model passed along.
            switch (name)
            {
                case "VochtToedieningObject":
                    return new ObjectObjectModelField<IFluidAdministrationDefinition>(name, field, 
                        obj => new FluidAdministrationDefinition(obj), this);
            }

            return base.CreateField(name, field);
            
        }

        /// <summary>
        /// DisplayValue is returned only when the raw Value is non-null, so an empty field gives
        /// null, not a formatted placeholder.
        /// </summary>
        public string Description => this["Omschrijving"]?.Value != null ? this["Omschrijving"].DisplayValue : null;
        public string GenericName => this["GeneriekeNaam"]?.Value != null ? this["GeneriekeNaam"].DisplayValue : null;
        public IFluidAdministrationTemplate FluidAdministrationTemplate => this["FluidInTemplate"]?.Value as IFluidAdministrationTemplate;
        public IFluidAdministrationDefinition FluidAdministrationDefinition => this["VochtToedieningObject"]?.Value as IFluidAdministrationDefinition;
        /// <summary>
        /// "FluidAdministrationQuestionnaireData" uses the definition and
        /// "FluidAdministrationQuestionnaireData2" the template. Because of ??, a null result is
        /// not cached and the switch runs again on the next read, and a non-null object without
        /// IQuestionnaireProvider makes the cast throw.
        /// </summary>
        public IQuestionnaireProvider QuestionnaireProvider => _questionnaireProvider ?? (_questionnaireProvider = DataSource.DataTemplate switch
        {
            "FluidAdministrationQuestionnaireData" => (IQuestionnaireProvider) FluidAdministrationDefinition,
            "FluidAdministrationQuestionnaireData2" => (IQuestionnaireProvider) FluidAdministrationTemplate,
            _ => null,
        });
        /// <summary>
        /// A missing field gives 0, but the stored value must be a boxed double: unboxing a boxed
        /// int to double throws InvalidCastException.
        /// </summary>
        public double OfferedVolume => (double) (this["OfferedVolume"]?.Value ?? 0d);
        public double Volume => (double) (this["Volume"]?.Value ?? 0d);
        public string Remark => (string) (this["Opmerking"]?.Value ?? String.Empty);
        /// <summary>
        /// A value that is not an IEnumerable&lt;IObjectModel&gt; gives null, and Cast throws only
        /// during enumeration, on an element that is not an IAnswerSet.
        /// </summary>
        public IEnumerable<IAnswerSet> AnswerSets => (this["Beantwoordingen"].Value as IEnumerable<IObjectModel>)?.Cast<IAnswerSet>();
        IEnumerable<IObjectModel> ISessionFluidAdministration.AnswerSets => AnswerSets?.Cast<IObjectModel>();
        public IActionObject Action => this["ActieObject"]?.Value as IActionObject;
        /// <summary>
        /// Goes through the explicit member reading "FirstAnswer", and the as-cast turns a model
        /// that is not an IAnswerSet into null.
        /// </summary>
        public IAnswerSet FirstAnswerSet => (this as ISessionFluidAdministration).FirstAnswerSet as IAnswerSet;
        IObjectModel ISessionFluidAdministration.FirstAnswerSet => this["FirstAnswer"]?.Value as IObjectModel;
        /// <summary>
        /// Empty string when the field is missing or its DisplayValue is null.
        /// </summary>
        public string FirstAnswerSetQuestionnaireDescriptionOrName => this["FirstAnswerLijstOmschrijvingOfNaam"]?.DisplayValue ?? String.Empty;
        public IAdministrationMethod AdministrationMethod =>  this["ToedieningsMethodeObject"]?.Value as IAdministrationMethod;
        public string AdministrationMethodObjectDescription => (string) (this["ToedieningsMethodeObjectOmschrijving"]?.Value ?? String.Empty);
        public IMeasurementSessionInsertedMaterial InsertedMaterial => this["IngebrachtMateriaalObject"]?.Value as IMeasurementSessionInsertedMaterial;
    }
}
