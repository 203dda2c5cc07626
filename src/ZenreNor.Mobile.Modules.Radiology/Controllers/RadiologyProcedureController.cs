/*
 * Offers three patient radiology screens in pairs. Each view action returns a ViewResult whose
 * factory lambda builds the view model only when it is invoked. Each Show action names its view
 * action by the controller's Name and passes the same arguments along.
 */
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Views;
using ZenreNor.Mobile.Modules.Radiology.ViewModels;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Radiology.Controllers
{
	[LogicClassId("RONTGEN_RONTVERR")]
	public class RadiologyProcedureController : ActionController
	{
		public ViewResult PatientRadiologyOverviewView(IPatientInfo patient)
		{
			return new ViewResult<IPatientFunctionProceduresView>(() => new PatientRadiologyOverviewViewModel(patient));
		}

		public ShowViewResult ShowPatientRadiologyOverviewView(IPatientInfo patient)
		{
			// The route string uses nameof, so renaming a view action keeps its Show counterpart
			// in step.
			return new ShowViewResult(Name + "/" + nameof(PatientRadiologyOverviewView), new object[] { patient });
		}

		public ViewResult PatientRadiologyProcedureView(IPatientInfo patient, IRadiologyProcedure patientRadiologyProcedure)
		{
			return new ViewResult<IPatientRadiologyProcedureView>(() => new PatientRadiologyProcedureViewModel(patient, patientRadiologyProcedure));
		}

		public ShowViewResult ShowPatientRadiologyProcedureView(IPatientInfo patient, IRadiologyProcedure patientRadiologyProcedure)
		{
			// Arguments are passed by position, so the patient must come before the procedure to
			// match PatientRadiologyProcedureView's signature.
			return new ShowViewResult(Name + "/" + nameof(PatientRadiologyProcedureView), new object[] { patient, patientRadiologyProcedure });
		}

		public ViewResult PatientFunctionProceduresView(IPatientInfo patient)
		{
			return new ViewResult<IPatientFunctionProceduresView>(() => new PatientFunctionProceduresOverviewViewModel(patient));
		}

		public ShowViewResult ShowPatientFunctionProceduresView(IPatientInfo patient)
		{
			return new ShowViewResult(Name + "/" + nameof(PatientFunctionProceduresView), new object[] { patient });
		}
	}
}
