using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.MDC.Constants;
using ZenreNor.Mobile.Modules.MDC.Models;
using ZenreNor.Mobile.Modules.MDC.Publics.Views;
using ZenreNor.Mobile.Modules.MDC.Repositories;
using ZenreNor.Mobile.Modules.MDC.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.MDC.Controllers
{
	/// <summary>
	/// The screens of the multidisciplinary consultations: the patients in planning, the
	/// registrations of a patient and the details of a registration.
	/// </summary>
	public class MdcController : ActionController
	{
		/// <summary>
		/// The registrations of the user's planning, to select a patient from.
		/// </summary>
		[ActionText("MDC/MdcPatientsInPlanning_Title")]
		public ViewResult GetMdcPatientsInPlanningView() =>
			new ViewResult<IMdcPatientsInPlanningView>(() => new MdcPatientsInPlanningViewModel());

		/// <summary>
		/// The registrations of the selected patient.
		/// </summary>
		[ActionText("MDC/MdcRegistrationsPerPatient_Title")]
		public ViewResult GetMdcRegistrationsPerPatientView() =>
			new ViewResult<IMdcRegistrationsPerPatientView>(() => new MdcRegistrationsPerPatientViewModel());

		/// <summary>
		/// The details of a registration.
		/// </summary>
		public ViewResult GetMdcRegistrationDetailView(MdcRegistration mdcRegistration) =>
			new ViewResult<IMdcRegistrationDetailView>(() => new MdcRegistrationDetailViewModel(mdcRegistration));

		/// <summary>
		/// Shows the details of a registration.
		/// </summary>
		public ShowViewResult ShowMdcRegistrationDetailView(MdcRegistration mdcRegistration) =>
			new ShowViewResult(Name + "/GetMdcRegistrationDetailView", mdcRegistration);

		/// <summary>
		/// Reads the registration of the selected patient and shows its details; nothing is shown
		/// when the server returns none.
		/// </summary>
		public async Task<VoidActionResult> GetAndShowMdcRegistrationDetailView(HiXObjectReference mdcRegistrationId)
		{
			IServiceCaller<MdcRegistration> serviceCaller = MdcRepository.Instance.GetMdcRegistrationServiceCaller(mdcRegistrationId, "MdcRegistrationTemplate", Views.MdcRegistrationForPatientView);
			await serviceCaller.ExecuteAsync();

			if (serviceCaller.DataSource != null)
			{
				await ActionLink.ExecuteAsync(Name + "/ShowMdcRegistrationDetailView", serviceCaller.DataSource);
			}

			return new VoidActionResult();
		}
	}
}
