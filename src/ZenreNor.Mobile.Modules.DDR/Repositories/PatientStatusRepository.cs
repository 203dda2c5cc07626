/*
 * Builds service callers for the patient status overview: templates, answer sets, their detail
 * objects, questionnaires for adding answer sets, and lookup values. Each method only pairs a
 * service call definition with Factory. The returned caller is run later through ExecuteAsync, as
 * AnswerSetGroup does with GetAnswerSetObjectServiceCaller. Instance resolves the registered
 * repository once and keeps it in a static field.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Repositories;
using ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.PatientStatus;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Repositories
{
    public class PatientStatusRepository : Core.Data.Repository, IPatientStatusRepository
    {
        private static PatientStatusRepository _instance;

        public static PatientStatusRepository Instance
        {
            // The cast requires the repository registered for IPatientStatusRepository to be this
            // class; otherwise the first access throws InvalidCastException.
            get { return _instance ?? (_instance = (PatientStatusRepository) ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPatientStatusRepository>()); }
        }

        public IServiceCaller<IEnumerable<IAnswerOverviewTemplate>> GetMyMobileAnswerOverviewTemplatesServiceCaller()
        {
            // The two type arguments pair the interface exposed to callers with the model class
            // named alongside it.
            return Factory.CreateCollectionServiceCaller<IAnswerOverviewTemplate, AnswerOverviewTemplate>(new GetMyMobileAnswerOverviewTemplatesServiceCallDefinition());
        }

        public IServiceCaller<IAnswerOverviewTemplate> GetGetTemplateServiceCaller(HiXObjectReference templatedId)
        {
            return Factory.CreateObjectServiceCaller<IAnswerOverviewTemplate, AnswerOverviewTemplate>(new GetTemplateServiceCallDefinition(templatedId));
        }

        public IServiceCaller<DateTime> GetLastAnswerSetDateTimeServiceCaller(HiXObjectReference templateId, HiXObjectReference linkedObjectId)
        {
            // Returns a plain DateTime caller with no model mapping, keyed by template and linked
            // object.
            return Factory.CreateServiceCaller(new GetLastAnswerSetDateTimeServiceCallDefinition(templateId, linkedObjectId));
        }

        public IServiceCaller<IEnumerable<AnswerSet>> GetAnswerSetsForTemplateServiceCaller(HiXObjectReference templateId, HiXObjectReference contextObjectId, Dictionary<string, PostValue> currentFilterValues)
        {
            // Unlike GetAnswerSetsByTemplateServiceCaller, this passes the current filter values
            // along with the template and context ids.
            return Factory.CreateCollectionServiceCaller<AnswerSet>(new GetAnswerSetsForTemplateServiceCallDefinition(templateId, contextObjectId, currentFilterValues));
        }

        public IServiceCaller<IEnumerable<AnswerSet>> GetAnswerSetsByTemplateServiceCaller(HiXObjectReference templateId, HiXObjectReference contextObjectId)
        {
            return Factory.CreateCollectionServiceCaller<AnswerSet>(new GetAnswerSetsByTemplateServiceCallDefinition(templateId, contextObjectId));
        }

        public IServiceCaller<AnswerSetObject> GetAnswerSetObjectServiceCaller(HiXObjectReference answerSetId, HiXObjectReference templateId)
        {
            // Used by AnswerSetGroup to load one answer set's records when its row is expanded.
            return Factory.CreateObjectServiceCaller<AnswerSetObject>(new GetAnswerSetObjectServiceCallDefinition(answerSetId, templateId));
        }

        public IServiceCaller<IEnumerable<AnswerSetObject>> GetAnswerSetObjectsServiceCaller(HiXCollectionReference answerSetIds, HiXObjectReference templateId)
        {
            // Batch form of the single-object call, taking a collection reference of answer set
            // ids with one template.
            return Factory.CreateCollectionServiceCaller<AnswerSetObject>(new GetAnswerSetObjectsServiceCallDefinition(answerSetIds, templateId));
        }

        public IServiceCaller<IEnumerable<Questionnaire>> GetQuestionnairesForAddingAnswerSetsServiceCaller(HiXObjectReference templateId, string searchText)
        {
            return Factory.CreateCollectionServiceCaller<Questionnaire>(new GetQuestionnairesForAddingAnswerSetsServiceCallDefinition(templateId, searchText));
        }

        public IServiceCaller<IEnumerable<IObjectModel>> GetInputValueLookUpServiceCaller(HiXObjectReference templateId, HiXObjectReference contextObjectId, IUserReportValue inputValue, Dictionary<string, PostValue> filterValues)
        {
            // Results are typed as generic IObjectModel, with ObjectModel as the model class
            // rather than a module-specific type.
            return Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(new GetInputValueLookUpServiceCallDefinition(templateId, contextObjectId, inputValue, filterValues));
        }
    }
}
