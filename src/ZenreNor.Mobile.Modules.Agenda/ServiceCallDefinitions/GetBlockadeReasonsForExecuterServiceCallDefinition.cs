/*
 * Fetches the blockade mutation reasons for the current executer as an AGENDA_MUTATIEREDEN
 * collection. ExecuteCallAsync builds query options from AppointmentMutationReasonTemplate and the
 * CancellationReasons view, loading all data. It then asks the agenda service for the reasons of
 * type Blockade.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(IAgendaServiceAsync), "GetAppointmentMutationReasonsOfTypeForExecuterAsync")]
	[RequiresHasDataTemplate("AppointmentMutationReasonTemplate")]
	internal class GetBlockadeReasonsForExecuterServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeCollection>, ISupportsCache
	{
		/// <summary>
		/// Null means no cache inputs are given, and the query takes no arguments because no
		/// executer value is passed to this definition.
		/// </summary>
		public IEnumerable<CacheInput> Inputs => null;

		protected override string ResultClassId { get; } = "AGENDA_MUTATIEREDEN";

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SmartAction;

		protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.OfflineAndOnlineData;

		protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			ServiceQueryOptions queryOptions = CreateQueryOptions(context, "AppointmentMutationReasonTemplate", Views.CancellationReasons, ServiceDataOptions.LoadAll);
			return GetService(context).GetAppointmentMutationReasonsOfTypeForExecuterAsync(AppointmentMutationReasonType.Blockade, queryOptions);
		}
	}
}
