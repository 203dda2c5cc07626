using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;
using ZenreNor.Mobile.Modules.ReportGenerator.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Repositories
{
    /// <summary>
    /// An <see cref="IReferenceOverviewRepository"/> implementation that reads a patient's references and the
    /// sub dossiers and questionnaire types their overview can be filtered on.
    /// </summary>
    internal sealed class ReferenceOverviewRepository : Repository, IReferenceOverviewRepository
    {
        /// <summary>
        /// Creates a caller which retrieves the sub dossiers the reference overview can be filtered on.
        /// </summary>
        IServiceCaller<IEnumerable<IObjectModel>> IReferenceOverviewRepository.GetReferenceForPatientSubDossierFilterDataServiceCaller()
        {
            GetSubDossierFilterDataForReferenceServiceCallDefinition serviceCallDefinition = new GetSubDossierFilterDataForReferenceServiceCallDefinition();
            return Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(serviceCallDefinition);
        }

        /// <summary>
        /// Creates a caller which retrieves the questionnaire types the reference overview can be filtered on.
        /// </summary>
        IServiceCaller<IEnumerable<IObjectModel>> IReferenceOverviewRepository.GetReferenceForPatientQuestionnaireTypesFilterDataServiceCaller()
        {
            GetQuestionnaireTypesFilterDataForReferenceServiceCallDefinition serviceCallDefinition = new GetQuestionnaireTypesFilterDataForReferenceServiceCallDefinition();
            return Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(serviceCallDefinition);
        }

        /// <summary>
        /// Creates a caller which retrieves the references of the overview, each as a <see cref="ReferenceObjectModel"/>.
        /// </summary>
        IServiceCaller<IEnumerable<IObjectModel>> IReferenceOverviewRepository.GetReferenceOverviewServiceCaller(FilterSet filters)
        {
            GenerateReferenceOverviewServiceCallDefinition serviceCallDefinition = new GenerateReferenceOverviewServiceCallDefinition(filters);
            return Factory.CreateCollectionServiceCaller<IObjectModel, ReferenceObjectModel>(serviceCallDefinition);
        }
    }
}
