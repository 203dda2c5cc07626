/*
 * Reads an emergency-room registration of class SEH_SEHREG from its exchange object. It also
 * serves as patient info and as a patient dossier, so patient-level code can take the same record.
 * Status and fellow practitioners come from nested fields. GetObjectsProviderId builds a reference
 * from the class name and the first object id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Models
{
	[Model("SEH_SEHREG")]
	public class Registration : ObjectModel, IRegistration
	{
		public Registration(ExchangeObject dataSource) : base(dataSource)
		{

		}

		public string PatientNumber
		{
			get { return (string)this["Patientnummer"].Value; }
			set { throw new NotSupportedException(); } //applies for logon but should be immutable
		}

		string IPatientInfo.PhoneNumber1
		{
			get { return this["PatientPhoneNumber1"]?.Value as string; }
		}

		string IPatientInfo.PhoneNumber2
		{
			get { return this["PatientPhoneNumber2"]?.Value as string; }
		}

		/// <summary>
		/// The dossier id is the patient number, not the registration's own object id.
		/// </summary>
		string IPatientDossier.Id => PatientNumber;

		public IStatus Status
		{
			get { return (IStatus)this["Status"].Value; }
		}

		public IEnumerable<IFellowPractitioner> FellowPractitioners
		{
			// A missing field or a non-collection value gives an empty sequence. Cast is lazy, so
			// an element that is not an IFellowPractitioner throws only when enumerated.
			get { return (this["MedeBehandelaars"]?.Value as IEnumerable<IObjectModel>)?.Cast<IFellowPractitioner>() ?? Enumerable.Empty<IFellowPractitioner>(); }
		}

		public HiXObjectReference GetObjectsProviderId()
		{
			// For example, object id X gives the reference (ObjectsProviderClassId, ["SEH_SEHREG",
			// X]).
			return new HiXObjectReference(
				SystemResourcesContants.ObjectsProviderClassId,
				new[] { "SEH_SEHREG", this.ObjectId.ObjectIds[0] });
		}
	}
}
