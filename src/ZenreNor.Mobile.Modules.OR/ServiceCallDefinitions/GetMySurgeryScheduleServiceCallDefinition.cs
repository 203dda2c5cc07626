/*
 * Fetches the current user's surgery schedule for a single day as a collection, using the surgery
 * data template and a view inside the application's view folder.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.OR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.OR.ServiceCallDefinitions
{
    internal class GetMySurgeryScheduleServiceCallDefinition : HasCollectionServiceCallDefinition<IOperationRoomServiceAsync> {
       
        private const string SurgeryDataTemplate = "SurgeryTemplate";
        private readonly DateTime _dateForOperations;
        /// <summary>
        /// Built once per type from the application view folder, so every instance queries the same
        /// view path.
        /// </summary>
        private static readonly string SurgeryScheduleView = $"{ApplicationInfo.ApplicationViewFolder}SurgerySchedule";
        
        protected override string ResultClassId { get; } = "OK_OKINFO";

        public GetMySurgeryScheduleServiceCallDefinition(DateTime dateForOperations) {
            _dateForOperations = dateForOperations;
        }
        
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Institution;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
            // AllIds selects the ids-only data option, unlike the full objects used for hospital
            // locations.
            var queryOptions = CreateQueryOptions(context, SurgeryDataTemplate, SurgeryScheduleView, ServiceDataOptions.AllIds);
            // The same date is passed as both start and end, so the range covers exactly one day.
            return await GetService(context).GetMySurgeryScheduleAsync(_dateForOperations, _dateForOperations, queryOptions);
        }
    }
}
