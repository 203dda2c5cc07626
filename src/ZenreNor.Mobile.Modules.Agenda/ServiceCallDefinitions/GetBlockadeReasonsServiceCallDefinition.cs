/*
 * Fetches the blockade mutation reasons as an AGENDA_MUTATIEREDEN collection, from the agenda
 * configuration service and not the agenda service. It uses the same template, view, load option
 * and Blockade type as the executer variant, but runs at the AutomaticWork level.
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
	[RequiresHasOperation(typeof(IAgendaConfigurationServiceAsync), "GetAppointmentMutationReasonsOfTypeAsync")]
	[RequiresHasDataTemplate("AppointmentMutationReasonTemplate")]
	internal class GetBlockadeReasonsServiceCallDefinition : HasServiceCallDefinition<IAgendaConfigurationServiceAsync, ExchangeCollection>, ISupportsCache
	{
		/// <summary>
		/// No cache inputs are given, since the query depends on no constructor value.
		/// </summary>
		public IEnumerable<CacheInput> Inputs => null;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AutomaticWork;

		protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.OfflineAndOnlineData;

		protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			ServiceQueryOptions queryOptions = CreateQueryOptions(context, "AppointmentMutationReasonTemplate", Views.CancellationReasons, ServiceDataOptions.LoadAll);
			return GetService(context).GetAppointmentMutationReasonsOfTypeAsync(AppointmentMutationReasonType.Blockade, queryOptions);
		}

		/// <summary>
		/// Declared after the call but given an initializer, so the value is set when the object is
		/// built and not when this line is reached.
		/// </summary>
		protected override string ResultClassId { get; } = "AGENDA_MUTATIEREDEN";
	}
}
