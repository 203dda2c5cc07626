/*
 * Adapts a patient record to the nutrition patient-selection interfaces, deriving the patient
 * number from the object reference unless one was assigned.
 */
using System;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
	public class Patient : ObjectModel, IPatientSelectionNutritionData
	{
		public Patient(ExchangeObject dataSource) : base(dataSource)
		{
		}

		private string _patientNumber;
		string IPatientInfo.PatientNumber
		{
			get
			{
				// Filled lazily from the single id in ObjectId.ObjectIds, and Single throws when
				// there are zero or several ids. A value assigned through the setter takes
				// precedence.
				_patientNumber ??= ObjectId.ObjectIds.Single();
				return _patientNumber;
			}
			set => _patientNumber = value;
		}

		public IMenuTargetGroup MenuTargetGroup { get; set; }

		public DateTime Date { get; set; }

		string IPatientInfo.PhoneNumber1 => this["PhoneNumber1"]?.Value as string;
		string IPatientInfo.PhoneNumber2 => this["PhoneNumber2"]?.Value as string;

		string IPatientDossier.Id => (this as IPatientInfo).PatientNumber;
	}
}
