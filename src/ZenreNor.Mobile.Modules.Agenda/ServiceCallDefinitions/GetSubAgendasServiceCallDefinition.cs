/*
 * Loads the sub-agendas of one agenda, sorted by Naam in ascending order and filtered on Vervallen
 * being false. The agenda id is checked in the constructor, used as a string filter in the query
 * and yielded as the only cache input. The class also implements
 * IPerformLiveCallDuringOfflineMode.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
	internal class GetSubAgendasServiceCallDefinition : HasServiceCallDefinition<IAgendaConfigurationServiceAsync, ExchangeCollection>, ISupportsCache, IPerformLiveCallDuringOfflineMode
	{
		private readonly string _agendaId;

		protected override string ResultClassId { get; } = "AGENDA_SUBAGEND";

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AutomaticWork;

		protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.OfflineAndOnlineData;

		public GetSubAgendasServiceCallDefinition(string agendaId)
		{
			// A null agenda id throws at construction, so the AgendaID filter below never receives
			// null.
			_agendaId = agendaId ?? throw new ArgumentNullException(nameof(agendaId));
		}

		protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			ServiceQueryOptions queryOptions = CreateQueryOptions(context, "SubAgendaTemplate", Views.MySubAgendas, ServiceDataOptions.LoadAll);
			queryOptions.SortOptions.Add(new SortOption("Naam", SortDirection.Ascending));
			// Both filters go on the same list, one matching AgendaID to the given id and one
			// requiring Vervallen to be false.
			queryOptions.FilterOptions.Filters.Add(new FilterExpression("AgendaID", FilterOperator.Equal, new FilterStringValue(_agendaId)));
			queryOptions.FilterOptions.Filters.Add(new FilterExpression("Vervallen", FilterOperator.Equal, new FilterBooleanValue(false)));

			return GetService(context).GetSubAgendasAsync(queryOptions);
		}

		IEnumerable<CacheInput> ISupportsCache.Inputs
		{
			get
			{
				yield return CacheInput.For("agendaId", _agendaId);
			}
		}
	}
}
