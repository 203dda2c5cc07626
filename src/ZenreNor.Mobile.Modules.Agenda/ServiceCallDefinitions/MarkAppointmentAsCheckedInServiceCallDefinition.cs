/*
 * Marks a homecare appointment as checked in at a given time. ExecuteCallAsync sends the
 * appointment and time to MarkAppointmentAsCheckedInAsync and returns the updated AGENDA_AFSPRAAK
 * object. GenerateMutation makes the matching change on the local record. DefaultResult builds an
 * object keyed by the same appointment, and the appointment and time are the cache inputs.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
	[FriendlyName("Agenda", "MarkAppointmentAsCheckedInServiceCallDefinition_Name")]
	internal class MarkAppointmentAsCheckedInServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeObject>, ISupportsCache, ISupportsMutation
	{
		private readonly HiXObjectReference _appointmentId;
		private readonly DateTime _dateTime;

		protected override string ResultClassId { get; } = "AGENDA_AFSPRAAK";

		public MarkAppointmentAsCheckedInServiceCallDefinition(HiXObjectReference appointmentId, DateTime dateTime)
		{
			// A null appointment reference throws here, so DefaultResult, the service call and
			// GenerateMutation always have a reference to use.
			_appointmentId = appointmentId ?? throw new ArgumentNullException(nameof(appointmentId));
			_dateTime = dateTime;
		}

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AutomaticCall;

		protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.OfflineDataOnly;

		protected override ExchangeObject DefaultResult
		{
			get
			{
				// A fresh creator builds the key and root object on each read, so every access
				// returns a new object, and this code sets none of its fields.
				ExchangeObjectCreator creator = new ExchangeObjectCreator();
				ExchangeObjectManagerKey rootKey = creator.CreateObjectKey(_appointmentId);

				return creator.CreateRootObject(rootKey);
			}
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			string dataTemplate = "HomecareAppointmentTemplate";
			// The base HomecareAppointmentTemplate is used unless the V2 template exists, in which
			// case V2 replaces it.
			if (await VersionChecker.DataTemplatesExistsAsync("HomecareAppointmentTemplate_V2"))
			{
				dataTemplate = "HomecareAppointmentTemplate_V2";
			}

			ServiceViewOptions viewOptions = CreateViewOptions(context, dataTemplate, Views.HomecareAppointments, ServiceDataOptions.LoadAll);
			return await GetService(context).MarkAppointmentAsCheckedInAsync(_appointmentId, _dateTime, viewOptions);
		}

		IMutationBuilder ISupportsMutation.GenerateMutation(IMutationFactory factory)
		{
			IUpdateMutationBuilder mutationBuilder = factory.Update(_appointmentId);
			// VoldaanBoolean and Voldaan are both set, so the boolean and string forms agree.
			// Aankomsttijd takes the time passed to the constructor.
			mutationBuilder.MutateField("VoldaanBoolean", ExchangeFieldValueType.Boolean, true);
			mutationBuilder.MutateField("Voldaan", ExchangeFieldValueType.String, AppointmentTypeConstants.STR_AppointmentIsComplete);
			mutationBuilder.MutateField("Aankomsttijd", ExchangeFieldValueType.DateTime, _dateTime);

			return mutationBuilder;
		}

		IEnumerable<CacheInput> ISupportsCache.Inputs
		{
			get
			{
				yield return CacheInput.For("appointmentId", _appointmentId);
				yield return CacheInput.For("dateTime", _dateTime);
			}
		}
	}
}
