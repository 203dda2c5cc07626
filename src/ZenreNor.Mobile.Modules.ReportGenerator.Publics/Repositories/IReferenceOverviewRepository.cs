/*
 * Repository contract handing out service callers for sub-dossier and questionnaire-type filter
 * data and for the reference overview, which optionally takes a FilterSet that defaults to null.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories
{
    public interface IReferenceOverviewRepository : IRepository
    {
        IServiceCaller<IEnumerable<IObjectModel>> GetReferenceForPatientSubDossierFilterDataServiceCaller();
        IServiceCaller<IEnumerable<IObjectModel>> GetReferenceForPatientQuestionnaireTypesFilterDataServiceCaller();
        IServiceCaller<IEnumerable<IObjectModel>> GetReferenceOverviewServiceCaller(FilterSet filters = null);
    }
}
