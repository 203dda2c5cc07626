/*
 * Describes the smart action that changes an existing blockade appointment's time window, reason,
 * description and memo. ExecuteCallAsync forwards the appointment, reason, start, end and memo to
 * EditBlockadeAsync and returns its bool. GenerateMutation applies the values as an update to the
 * appointment's local record. The six constructor values sit in readonly fields and are all
 * yielded as cache inputs, so the call, the mutation and the cache inputs read the same values.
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
	[RequiresHasOperation(typeof(IAgendaServiceAsync), "EditBlockadeAsync")]
	public class EditIndirectTimeServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, bool>, ISupportsCache, ISupportsMutation
	{
		private readonly HiXObjectReference _appointmentId;
		private readonly HiXObjectReference _mutationReasonId;
		private readonly DateTime _startDateTime;
		private readonly DateTime _endDateTime;
		private readonly string _description;
		private readonly string _memo;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SmartAction;

		protected override string ResultClassId => null;

		public EditIndirectTimeServiceCallDefinition(
			HiXObjectReference appointmentId,
			HiXObjectReference mutationReasonId,
			DateTime startDateTime,
			DateTime endDateTime,
			string description,
			string memo)
		{
			_appointmentId = appointmentId;
			_mutationReasonId = mutationReasonId;
			_startDateTime = startDateTime;
			_endDateTime = endDateTime;
			_description = description;
			_memo = memo;
		}

		protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
		{
			return GetService(context).EditBlockadeAsync(
				_appointmentId,
				_mutationReasonId,
				_startDateTime,
				_endDateTime,
				_memo
			);
		}

		protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.OfflineDataOnly;

		IMutationBuilder ISupportsMutation.GenerateMutation(IMutationFactory factory)
		{
			IUpdateMutationBuilder mutationBuilder = factory.Update(_appointmentId);
			mutationBuilder.MutateField("BeginDatumTijd", ExchangeFieldValueType.DateTime, _startDateTime);
			mutationBuilder.MutateField("EindTijd", ExchangeFieldValueType.DateTime, _endDateTime);
			// The end time is written twice, to EindTijd on the appointment and to EndDateTimePlan
			// reached through PlanObject, so both fields hold the new end after the update.
			mutationBuilder.MutateField("PlanObject.EndDateTimePlan", ExchangeFieldValueType.DateTime, _endDateTime);
			mutationBuilder.MutateField("Omschrijving", ExchangeFieldValueType.String, _description);
			mutationBuilder.MutateField("Memo", ExchangeFieldValueType.RichText, _memo);
			// Duur is recomputed from the new window in whole minutes: 13:15 to 14:00 gives 45,
			// and any fraction of a minute is dropped by the int cast.
			mutationBuilder.MutateField("Duur", ExchangeFieldValueType.Integer, (int)(_endDateTime - _startDateTime).TotalMinutes);
			// Only the first id of the reason reference is stored, as a string.
			mutationBuilder.MutateField("RedenMutatieID", ExchangeFieldValueType.String, _mutationReasonId.ObjectIds[0]);
			return mutationBuilder;
		}

		IEnumerable<CacheInput> ISupportsCache.Inputs
		{
			get
			{
				yield return CacheInput.For("appointmentId", _appointmentId);
				yield return CacheInput.For("mutationReasonId", _mutationReasonId);
				yield return CacheInput.For("startDateTime", _startDateTime);
				yield return CacheInput.For("endDateTime", _endDateTime);
				yield return CacheInput.For("description", _description);
				yield return CacheInput.For("memo", _memo);
			}
		}
	}
}
