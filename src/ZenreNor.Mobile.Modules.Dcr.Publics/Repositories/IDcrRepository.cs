using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ValueTuple = (string dataTemplate, string view);

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Repositories
{
    /// <summary>
    /// Most members return service callers rather than results, so no request is made until the
    /// caller is run.
    /// </summary>
    public interface IDcrRepository : IRepository
    {
        /// <summary>
        /// Gets a service caller for <see cref="IEnumerable{ICommonAttention}"/>
        /// </summary>
        IServiceCaller<IEnumerable<ICommonAttention>> GetCommonAttentionsServiceCaller();

        /// <summary>
        /// Gets a service caller for <see cref="IEnumerable{IDcrRegistration}"/>
        /// </summary>
        IServiceCaller<IEnumerable<IDcrRegistration>> GetIsolationIndicationServiceCaller(bool activeOnly, DateTime? fromDate = null, string dataTemplate = null, string view = null);

        /// <summary>
        /// Gets a service caller for <see cref="IDcrRegistration"/>
        /// </summary>
        IServiceCaller<IDcrRegistration> GetDcrRegistrationServiceCaller(HiXObjectReference dcrRegistrationId, string dataTemplate = null, string view = null);

        /// <summary>
        /// Checks if the registration type Isolation is supported.
        /// </summary>
        Task<bool> HasSupportsIsolationIndication(string dataTemplate = null);

        /// <summary>
        /// Gets a service caller for a collection of <see cref="IDcrRegistration"/>
        /// </summary>
        /// <param name="activeOnly">Default value is set to true</param>
        IServiceCaller<IEnumerable<IDcrRegistration>> GetRegistrationsForFunctionalTypes(HiXCollectionReference functionalTypeIds, bool activeOnly = true, DateTime? fromDate = null,
            string dataTemplate = null, string view = null, IEnumerable<SortOption> sortOptions = null, FilterSet filterSet = null);

        /// <summary>
        /// Gets an async service caller for registrations for FunctionalTypes.
        /// </summary>
        /// <param name="activeOnly">Default value is set to true</param>
        Task<IServiceCaller<IEnumerable<IDcrRegistration>>> GetRegistrationsForFunctionalTypesServiceCallerAsync(HiXCollectionReference functionalTypeIds, bool activeOnly = true,
            DateTime? fromDate = null, IEnumerable<SortOption> sortOptions = null, FilterSet filterSet = null, params ValueTuple[] dataTemplateViewPairs);

        /// <summary>
        /// Gets a lookup based on the passed values.
        /// </summary>
        IServiceCaller<IEnumerable<IObjectModel>> GetViewFieldLookupServiceCaller(HiXObjectReference objectId, string field, string classId, string dataTemplate = null, string viewName = null);

        /// <summary>
        /// Gets a service caller for <see cref="IEnumerable{IRegistrationType}"/>
        /// </summary>
        IServiceCaller<IEnumerable<IRegistrationType>> GetRegistrationTypesForFunctionalyTypesWithAddRightsServiceCaller(HiXCollectionReference functionalTypeIds, string dataTemplate = null, string viewName = null);

        /// <summary>
        /// Checks the availability for drafting registrations.
        /// </summary>
        Task<bool> DraftRegistrationFunctionsAvailableAsync();

        /// <summary>
        /// Gets a ServiceCaller for <see cref="ObjectModel"/>
        /// </summary>
        IServiceCaller<ObjectModel> GetDraftForNewRegistrationServiceCaller(HiXObjectReference registrationType, HiXObjectReference linkedObject = null, string dataTemplate = null, string view = null);

        /// <summary>
        /// Gets a ServiceCaller for <see cref="ObjectModel"/>
        /// </summary>
        IServiceCaller<ObjectModel> GetDraftForExistingRegistrationServiceCaller(HiXObjectReference registrationId, string dataTemplate = null, string view = null);

        /// <summary>
        /// Gets a ServiceCaller for <see cref="ExchangeObjectWithStatus{PostObjectStatus}"/> for posting changed values
        /// </summary>
        IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> GetUpdateDraftWithPostValuesServiceCaller(
            HiXObjectReference registrationId, PostValues values, string dataTemplate = null, string view = null);

        /// <summary>
        /// Gets a ServiceCaller for <see cref="ObjectModel"/>
        /// </summary>
        IServiceCaller<ObjectModel> GetAddOrUpdateRegistrationForDraftServiceCaller(HiXObjectReference registrationId, string dataTemplate = null, string viewName = null);

        /// <summary>
        /// Gets a ServiceCaller for <see cref="bool"/>
        /// </summary>
        IServiceCaller<bool> GetDeleteRegistrationServiceCaller(HiXObjectReference registrationId);

        /// <summary>
        /// Checks the availability of the delete registration function.
        /// </summary>
        Task<bool> DeleteRegistrationsAvailableAsync();
    }
}
