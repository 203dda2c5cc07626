/*
 * Holds a patient and one reference for a detail view, and raises a property change whenever
 * either one is set, including from the constructor.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ViewModels
{
	public class PatientReferenceViewModel: ObjectViewModel<ReferenceObjectModel>
	{
		private IPatientInfo _patient;

		/// <summary>
		/// The base constructor receives null, and the reference is stored only through
		/// PatientReference.
		/// </summary>
		public PatientReferenceViewModel(IPatientInfo patient, ReferenceObjectModel patientReference) : base(null)
		{
			Patient = patient;
			PatientReference = patientReference;
		}

		public IPatientInfo Patient
		{
			get => _patient;
			set
			{
				_patient = value;
				RaisePropertyChanged(nameof(Patient));
			}
		}
		private ReferenceObjectModel _patientReference;
		public ReferenceObjectModel PatientReference
		{
			get => _patientReference;
			set
			{
				_patientReference = value;
				RaisePropertyChanged(nameof(PatientReference));
			}
		}
	}
}
