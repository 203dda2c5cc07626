/*
 * Describes the smart action that removes a blockade appointment. ExecuteCallAsync passes the
 * reference straight to DeleteBlockadeAsync and returns its bool. GenerateMutation prepares the
 * local change, and the appointment id is the only cache input.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(IAgendaServiceAsync), "DeleteBlockadeAsync")]
	public class DeleteIndirectTimeServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, bool>, ISupportsCache, ISupportsMutation
	{
		/// <summary>
		/// Only the constructor assigns this reference, and every other member reads it.
		/// </summary>
		private HiXObjectReference _appointmentId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SmartAction;

		protected override string ResultClassId => null;

		protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.OfflineDataOnly;


		public DeleteIndirectTimeServiceCallDefinition(
			HiXObjectReference appointmentId)
		{
			_appointmentId = appointmentId;
		}

		protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
		{
			return GetService(context).DeleteBlockadeAsync(_appointmentId);
		}

		IMutationBuilder ISupportsMutation.GenerateMutation(IMutationFactory factory)
		{
			// An update on the same appointment first sets Datum and BeginDatumTijd to
			// DateTime.MinValue, and then factory.Delete registers the removal. The method returns
			// the update builder, not a delete builder.
			IUpdateMutationBuilder mutationBuilder = factory.Update(_appointmentId);
			mutationBuilder.MutateField("Datum", ExchangeFieldValueType.DateTime, DateTime.MinValue);
			mutationBuilder.MutateField("BeginDatumTijd", ExchangeFieldValueType.DateTime, DateTime.MinValue);
			factory.Delete(_appointmentId);
			return mutationBuilder;
		}

		IEnumerable<CacheInput> ISupportsCache.Inputs
		{
			get
			{
				yield return CacheInput.For("appointmentId", _appointmentId);
			}
		}
	}
}
