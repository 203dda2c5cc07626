/*
 * Hands out ready-to-run service callers for registration queries, field lookups, drafts and
 * deletion. Each method wraps a freshly built call definition in a caller made by the inherited
 * Factory, and no request is sent until that caller is run. Collection and object callers pair a
 * model interface with the concrete class named beside it. Two probe methods and
 * HasSupportsIsolationIndication build a caller only to await its IsAvailableAsync. The draft
 * methods cover getting a draft for a new or existing registration, posting values into it, and
 * adding or updating the registration from it. The repository keeps no state of its own and
 * enforces no order between these calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Dcr.Models;

namespace ZenreNor.Mobile.Modules.Dcr.Repositories
{
    public class DcrRepository : Repository, IDcrRepository
    {
        /// <summary>
        /// Builds a new-registration draft caller with a fixed registration type reference and no
        /// linked object, template or view. It returns only that caller's availability, and the
        /// caller itself is then dropped.
        /// </summary>
        public Task<bool> DraftRegistrationFunctionsAvailableAsync()
        {
            var draftServiceCaller = GetDraftForNewRegistrationServiceCaller(new HiXObjectReference("DOSSIER_DIAGRELS"));

            return draftServiceCaller.IsAvailableAsync();
        }

        public IServiceCaller<IEnumerable<ICommonAttention>> GetCommonAttentionsServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<ICommonAttention, CommonAttention>(
                new GetCommonAttentionsServiceCallDefinition());
        }

        /// <summary>
        /// activeOnly must be given. A null fromDate, template or view passes straight through, and
        /// the definition decides what a missing value means.
        /// </summary>
        public IServiceCaller<IEnumerable<IDcrRegistration>> GetIsolationIndicationServiceCaller(bool activeOnly, DateTime? fromDate = null, string dataTemplate = null, string view = null)
        {
            return Factory.CreateCollectionServiceCaller<IDcrRegistration, DcrRegistration>(new IsolationIndicationsServiceCallDefinition(activeOnly, fromDate, dataTemplate, view));
        }

        public IServiceCaller<IDcrRegistration> GetDcrRegistrationServiceCaller(HiXObjectReference dcrRegistrationId, string dataTemplate = null, string view = null)
        {
            return Factory.CreateObjectServiceCaller<IDcrRegistration, DcrRegistration>(new DcrRegistrationServiceCallDefinition(dcrRegistrationId, dataTemplate, view));
        }

        /// <summary>
        /// Probes with activeOnly set to false and no fromDate or view, so the template is the only
        /// thing that differs between probes. The result is the caller's availability.
        /// </summary>
        public async Task<bool> HasSupportsIsolationIndication(string dataTemplate = null)
        {
            var serviceCaller = GetIsolationIndicationServiceCaller(false, dataTemplate: dataTemplate);
            return await serviceCaller.IsAvailableAsync();
        }

        /// <summary>
        /// Uses the template and view exactly as given. The async variant below instead has the
        /// template chosen by version first.
        /// </summary>
        public IServiceCaller<IEnumerable<IDcrRegistration>> GetRegistrationsForFunctionalTypes(HiXCollectionReference functionalTypeIds,
            bool activeOnly = true, DateTime? fromDate = null, string dataTemplate = null, string view = null, IEnumerable<SortOption> sortOptions = null, FilterSet filterSet = null)
        {
            return Factory.CreateCollectionServiceCaller<IDcrRegistration, DcrRegistration>(new GetRegistrationsForFunctionalTypesServiceCallDefinitition(functionalTypeIds, activeOnly, fromDate, dataTemplate, view, sortOptions, filterSet));
        }

        /// <summary>
        /// Async because the data template has to be chosen before the definition can be built.
        /// </summary>
        public async Task<IServiceCaller<IEnumerable<IDcrRegistration>>> GetRegistrationsForFunctionalTypesServiceCallerAsync(HiXCollectionReference functionalTypeIds, bool activeOnly = true,
            DateTime? fromDate = null, IEnumerable<SortOption> sortOptions = null, FilterSet filterSet = null, params (string dataTemplate, string view)[] dataTemplateViewPairs)
        {
            // The candidate templates go to VersionChecker in pair order, and a null answer
            // becomes the empty string. Example: with pairs ("T1", "V1") and ("T2", "V2"), if "T2"
            // comes back, the definition is built with "T2" and "V2". With no pairs, an empty
            // array is passed.
            var dataTemplate = await VersionChecker.DataTemplateVersionerAsync(dataTemplateViewPairs.Select(templates => templates.dataTemplate).ToArray()) ?? string.Empty;
            // The view is taken from the first pair whose template equals the chosen one. The view
            // is null if no pair matches, which happens when the chosen template is the
            // empty-string fallback and no pair carries an empty template, or when no pairs are
            // passed.
            var view = dataTemplateViewPairs.Where(templates => templates.dataTemplate == dataTemplate).FirstOrDefault().view;
            var serviceDefinition = new GetRegistrationsForFunctionalTypesServiceCallDefinitition(functionalTypeIds, activeOnly, fromDate, dataTemplate, view, sortOptions, filterSet);
            return Factory.CreateCollectionServiceCaller<IDcrRegistration, DcrRegistration>(serviceDefinition);
        }

        public IServiceCaller<IEnumerable<IObjectModel>> GetViewFieldLookupServiceCaller(
          HiXObjectReference objectId, string field, string classId, string dataTemplate = null, string viewName = null)
        {
            // classId must not be null, because Equals is called on it. The comparison is ordinal
            // and case-sensitive, so only this exact class id gets the code-list lookup
            // definition, and every other class gets the generic view field lookup. Both branches
            // receive the same five arguments.
            if (classId.Equals("CODELYST_CODELYST"))
            {
                return Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(
                    new GetDcrRegistrationCodeListFieldLookupForDraftAsync(
                        objectId, field, classId, dataTemplate, viewName));
            }
            return Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(
                new GetViewFieldLookupServiceCallDefinition(objectId, field, classId, dataTemplate, viewName));
        }

        public IServiceCaller<IEnumerable<IRegistrationType>> GetRegistrationTypesForFunctionalyTypesWithAddRightsServiceCaller(HiXCollectionReference functionalTypeIds, string dataTemplate = null, string viewName = null)
        {
            return Factory.CreateCollectionServiceCaller<IRegistrationType, RegistrationType>(new GetRegistrationTypesForFunctionalTypesWithAddRightsServiceCallDefinition(functionalTypeIds, dataTemplate, viewName));
        }

        /// <summary>
        /// linkedObject, template and view are optional. The result is a plain ObjectModel rather
        /// than a registration interface.
        /// </summary>
        public IServiceCaller<ObjectModel> GetDraftForNewRegistrationServiceCaller(HiXObjectReference registrationType,
            HiXObjectReference linkedObject = null, string dataTemplate = null, string view = null)
        {
            return Factory.CreateObjectServiceCaller<ObjectModel>(new GetDraftForNewRegistrationServiceCallDefinition(registrationType, linkedObject, dataTemplate, view));
        }

        public IServiceCaller<ObjectModel> GetDraftForExistingRegistrationServiceCaller(HiXObjectReference registrationId,
            string dataTemplate = null, string view = null)
        {
            return Factory.CreateObjectServiceCaller<ObjectModel>(new GetDraftForExistingRegistrationServiceCallDefinition(registrationId, dataTemplate, view));
        }

        /// <summary>
        /// The values go to the definition unchanged. The result carries a post status alongside
        /// the exchanged object.
        /// </summary>
        public IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> GetUpdateDraftWithPostValuesServiceCaller(HiXObjectReference registrationId,
            PostValues values, string dataTemplate = null, string view = null)
        {
            return Factory.CreateServiceCaller(new UpdateDraftWithPostValueServiceCallDefinition(registrationId, values, dataTemplate, view));
        }

        public IServiceCaller<ObjectModel> GetAddOrUpdateRegistrationForDraftServiceCaller(HiXObjectReference registrationId, string dataTemplate = null, string view = null)
        {
            return Factory.CreateObjectServiceCaller<ObjectModel>(new AddOrUpdateRegistrationForDraftServiceCallDefinition(registrationId, dataTemplate, view));
        }

        public IServiceCaller<bool> GetDeleteRegistrationServiceCaller(HiXObjectReference registrationId)
        {
            return Factory.CreateServiceCaller(new DeleteRegistrationServiceCallDefinition(registrationId));
        }

        /// <summary>
        /// Same probe pattern as DraftRegistrationFunctionsAvailableAsync, here using the delete
        /// caller with the fixed reference in place of a real registration id.
        /// </summary>
        public Task<bool> DeleteRegistrationsAvailableAsync()
        {
            var deleteServiceCaller = GetDeleteRegistrationServiceCaller(new HiXObjectReference("DOSSIER_DIAGRELS"));

            return deleteServiceCaller.IsAvailableAsync();
        }
    }
}
