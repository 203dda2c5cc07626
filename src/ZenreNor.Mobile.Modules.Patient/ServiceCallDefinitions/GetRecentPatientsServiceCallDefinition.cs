/*
 * Retrieves the most recently used patients from the patient service as a collection. The request
 * is shaped by a data template and an MRU view under the application view folder. It performs a
 * live call even in offline mode. Its result class id comes from a static field that other code in
 * the module can read.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Patient.Contracts;

namespace ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions {
    class GetRecentPatientsServiceCallDefinition : HasCollectionServiceCallDefinition<IPatientServiceAsync>, IPerformLiveCallDuringOfflineMode {
        const string PatientDataTemplate = "RecentPatientDataTemplate";
        readonly string PatientsByMruView = ApplicationInfo.ApplicationViewFolder + "PatientsByMru";
        /// <summary>
        /// Static fields are initialized before any instance is created, so this reads the class id
        /// string and not null.
        /// </summary>
        protected override string ResultClassId { get; } = PatientLastClassId;
        internal static string PatientLastClassId = "PATIENT_PATLAST";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Class;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateQueryOptions(context, PatientDataTemplate, PatientsByMruView, ServiceDataOptions.Data);
            return await GetService(context).GetRecentPatientsAsync(viewOptions);
        }
    }
}
