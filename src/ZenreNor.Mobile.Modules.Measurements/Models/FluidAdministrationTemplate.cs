/*
 * Wraps a fluid administration template exchange object and exposes its linked questionnaires and
 * its standard questionnaire. CreateField maps both questionnaire fields to DDRObjectRelation
 * wrappers, which the two properties then read back through as casts.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    [Model("METINGEN_SJABFLUADM")]
    class FluidAdministrationTemplate : ObjectModel, IFluidAdministrationTemplate, IQuestionnaireProvider
    {

        public FluidAdministrationTemplate(ExchangeObject dataSource) : base(dataSource)
        {
        }

        #region Override
        
        /// <summary>
        /// Only the two questionnaire fields get special wrappers; every other field uses the base
        /// factory.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case "Questionnaires":
                    return new CollectionObjectModelField<IDDRObjectRelation>(name, field, obj => new DDRObjectRelation(obj), this);
                case nameof(StandardQuestionnaire):
                    return new ObjectObjectModelField<IDDRObjectRelation>(name, field, obj => new DDRObjectRelation(obj), this);
                default:
                    return base.CreateField(name, field);

            }
        }

        #endregion Override

        #region IFluidAdministrationTemplate implementation

        /// <summary>
        /// A missing field or a value of another type reads as null rather than throwing.
        /// </summary>
        public IEnumerable<IDDRObjectRelation> LinkedQuestionnaires => this["Questionnaires"]?.Value as IEnumerable<IDDRObjectRelation>;

        public IDDRObjectRelation StandardQuestionnaire => this[nameof(StandardQuestionnaire)]?.Value as IDDRObjectRelation;

        #endregion IFluidAdministrationTemplate implementation
    }
}
