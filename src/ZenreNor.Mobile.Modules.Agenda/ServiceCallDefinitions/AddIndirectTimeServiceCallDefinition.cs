/*
 * Describes the smart action that creates a blockade in the agenda for one executer over a start
 * and end time. ExecuteCallAsync sends the values to the agenda service's AddBlockadeAsync and
 * returns an id of the created record as a string. GenerateMutation builds a local create of an
 * AGENDA_AFSPRAAK record from the same fields. All six constructor values are kept in readonly
 * fields and are also yielded as cache inputs, so the service call, the mutation and the cache
 * inputs read the same values.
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
	[RequiresHasOperation(typeof(IAgendaServiceAsync), "AddBlockadeAsync")]
	public class AddIndirectTimeServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, string>, ISupportsCache, ISupportsMutation
	{
		private readonly HiXObjectReference _executerId;
		private readonly HiXObjectReference _mutationReasonId;
		private readonly DateTime _startDateTime;
		private readonly DateTime _endDateTime;
		private readonly string _description;
		private readonly string _memo;
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SmartAction;

		protected override string ResultClassId => null;

		protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.OfflineDataOnly;

		public AddIndirectTimeServiceCallDefinition(
			HiXObjectReference executerId,
			HiXObjectReference mutationReasonId,
			DateTime startDateTime,
			DateTime endDateTime,
			string description,
			string memo)
		{
			_executerId = executerId;
			_mutationReasonId = mutationReasonId;
			_startDateTime = startDateTime;
			_endDateTime = endDateTime;
			_description = description;
			_memo = memo;
		}

		protected override async Task<string> ExecuteCallAsync(ServiceCallContext context)
		{
			// The template name comes from VersionChecker choosing between the V8 and V7_5 names,
			// and the view options below are built from whichever one it returns.
			string dataTemplate = await VersionChecker.DataTemplateVersionerAsync("HomecareAppointmentTemplate_V8", "HomecareAppointmentTemplate_V7_5");

			ServiceViewOptions viewOptions = CreateViewOptions(context, dataTemplate, null, ServiceDataOptions.LoadAll);
			// Only the first entry of the returned object's ObjectIds becomes the result string.
			return (await GetService(context).AddBlockadeAsync(_executerId, _mutationReasonId, _startDateTime, _endDateTime, _memo, viewOptions)).ObjectId.ObjectIds[0];
		}

		IMutationBuilder ISupportsMutation.GenerateMutation(IMutationFactory factory)
		{
			ICreateMutationBuilder mutationBuilder = factory.Create("AGENDA_AFSPRAAK");
			mutationBuilder.MutateField("Datum", ExchangeFieldValueType.DateTime, _startDateTime);
			mutationBuilder.MutateField("BeginDatumTijd", ExchangeFieldValueType.DateTime, _startDateTime);
			mutationBuilder.MutateField("EindTijd", ExchangeFieldValueType.DateTime, _endDateTime);
			mutationBuilder.MutateField("Omschrijving", ExchangeFieldValueType.String, _description);
			mutationBuilder.MutateField("Memo", ExchangeFieldValueType.RichText, _memo);
			// Duur is the span in whole minutes, cut down by the int cast. 09:00 to 10:30 gives
			// 90, 09:00 to 09:45:40 gives 45, and an end before the start gives a negative number.
			mutationBuilder.MutateField("Duur", ExchangeFieldValueType.Integer, (int)(_endDateTime - _startDateTime).TotalMinutes);
			// Only the first id of the mutation reason reference is written, as a string.
			mutationBuilder.MutateField("RedenMutatieID", ExchangeFieldValueType.String, _mutationReasonId.ObjectIds[0]);
			// AfspraakTypeID is always the fixed value "X" for records created here.
			mutationBuilder.MutateField("AfspraakTypeID", ExchangeFieldValueType.String, "X");
			return mutationBuilder;
		}

		IEnumerable<CacheInput> ISupportsCache.Inputs
		{
			get
			{
				yield return CacheInput.For("executerId", _executerId);
				yield return CacheInput.For("mutationReasonId", _mutationReasonId);
				yield return CacheInput.For("startDateTime", _startDateTime);
				yield return CacheInput.For("endDateTime", _endDateTime);
				yield return CacheInput.For("description", _description);
				yield return CacheInput.For("memo", _memo);
			}
		}
	}
}
