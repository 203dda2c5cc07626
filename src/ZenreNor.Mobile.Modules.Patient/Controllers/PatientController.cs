/*
 * Patient actions, each returning a ViewResult that pairs a view interface with a lambda building
 * its view model, so no view model is constructed inside these methods themselves.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Views;
using ZenreNor.Mobile.Modules.Patient.Publics.Views;
using ZenreNor.Mobile.Modules.Patient.ViewModels;
using ZenreNor.MacAllan;
using System;


namespace ZenreNor.Mobile.Modules.Patient.Controllers
{
	public class PatientController : ActionController
	{
		/// <summary>
		/// The lambda captures the patient argument, so the view model gets that same reference
		/// whenever the factory runs.
		/// </summary>
		public ViewResult GetEmergencySelectionView(IPatientInfo patient)
		{
			return new ViewResult<IEmergencyProcedureView>(() => new EmergencyProcedureViewModel(patient));
		}

		/// <summary>
		/// Only the two parameterless actions carry OverviewType, text and image attributes.
		/// </summary>
		[OverviewType(OverviewType.Common)]
		[ActionText("Patient/SelectPatientByMru_Title")]
		[ActionImage("{8999E519-8D0E-4B76-890C-271755DBAA28}")]
		public ViewResult GetSelectMruOrSearchPatientView()
		{
			return new ViewResult<ISelectPatientByMruView>(() => new SelectPatientByMruViewModel());
		}

		[OverviewType(OverviewType.Common)]
		[ActionText("CoreApplication/PatientScanner_Title")]
		[ActionImage("{4BA61C17-F2DB-4CC7-96E4-24EDB7541CA1}")]
		public ViewResult GetPatientScannerViewModelPair()
		{
			return new ViewResult<IPatientScannerView>(() => new PatientScannerViewModel());
		}

		/// <summary>
		/// All three arguments are captured and passed through unchanged; the detail-view generator
		/// is handed over without being invoked here.
		/// </summary>
		public ViewResult GetPatientNavigationPageTitleView(IPatientInfo patient, IServiceCaller patientInfoServiceCaller, Func<IViewViewModelPair> patientDetailViewGenerator)
		{
			return new ViewResult<IPatientNavigationPageTitleView>(() => new PatientNavigationPageTitleViewModel(patient, patientInfoServiceCaller, patientDetailViewGenerator));
		}
	}
}
