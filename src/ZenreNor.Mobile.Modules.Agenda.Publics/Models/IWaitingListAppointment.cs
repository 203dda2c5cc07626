/*
 * A waiting list entry combining patient info and dossier with the time it was registered.
 */
using System;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
	public interface IWaitingListAppointment : IObjectModel, IPatientInfo, IPatientDossier
	{
		DateTime RegistrationDateTime { get; }
	}
}
