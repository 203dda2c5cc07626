using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using Constants = ZenreNor.Mobile.Modules.Agenda.Constants;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities
{
    /// <summary>
    /// Service call definition which will perform a call to PlatformServices to GetMyContractsAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.GetMyContractsAsync))]
    internal class GetContractsForCurrentUserServiceCallDefinition : HasCollectionServiceCallDefinition<IResourcePlanningServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly DateTime _date;
        /// <summary>
        /// Left null when the date-only constructor is used, in which case the server receives no
        /// agenda.
        /// </summary>
        private readonly HiXObjectReference _agendaId;

        /// <summary>
        /// Instantiates a new Service Call Definition.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="agenda">The agenda.</param>
        public GetContractsForCurrentUserServiceCallDefinition(DateTime date, IAgenda agenda) : this(date)
        {
            // Chains to the date-only constructor first, so the date is set before the agenda id;
            // a null agenda throws a NullReferenceException.
            _agendaId = agenda.ObjectId;
        }
        
        /// <summary>
        /// Instantiates a new Service Call Definition.
        /// </summary>
        /// <param name="date">The date.</param>
        public GetContractsForCurrentUserServiceCallDefinition(DateTime date)
        {
            _date = date;
        }
        
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllowCallInOfflineMode;

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // No data template is named, so only the Contracts view decides which fields come
            // back.
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, null, Constants.Views.Contracts);
            // The agenda id may be null here.
            return await GetService(context).GetMyContractsAsync(_date, _agendaId, queryOptions);
        }
    }
}
