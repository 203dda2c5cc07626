/*
 * Lists MDC registrations in planning, filtered by one selected date and by selected MDC
 * definitions and locations; selecting a row opens the registration's patient.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.MDC.Models;
using ZenreNor.Mobile.Modules.MDC.Models.Filter;
using ZenreNor.Mobile.Modules.MDC.Repositories;

namespace ZenreNor.Mobile.Modules.MDC.ViewModels
{
	public class MdcPatientsInPlanningViewModel : MdcBaseOverviewViewModel
	{
		protected override IServiceCaller GetMdcRegistrationsServiceCaller()
		{
			// Returns null until both definitions and locations are selected, which makes the base
			// report a faulted provider. The selected date is passed as both range bounds, so the
			// query covers that single date.
			return Filter == null || Filter.SelectedMdcDefinitions == null || Filter.SelectedLocations == null
				? null
				: MdcRepository.Instance
					.GetMdcRegistrationsServiceCaller(
						Filter.SelectedDate,
						Filter.SelectedDate,
						Filter.SelectedMdcDefinitions?.ToHiXCollectionReference("MDC_DEFINITION"),
						Filter.SelectedLocations?.ToHiXCollectionReference("CSZISLIB_LOCCODE")).AsPager();
		}

		protected override IServiceCaller<MdcRegistrationFilterData> GetMdcRegistrationFilterDataServiceCaller()
		{
			return MdcRepository.Instance.GetMdcRegistrationsFilterDataServiceCaller();
		}

		protected override void InitializeFilter(MdcRegistrationFilterData filterData)
		{
			Filter = new MdcRegistrationFilter(filterData);
		}

		/// <summary>
		/// Opens the registration's patient through the application service, which decides whether
		/// the page may be shown.
		/// </summary>
		protected override async Task SelectMdcRegistrationAsync(MdcRegistration selectedMdcRegistration)
		{
			// The "Patient" entry's value is cast to IObjectModel, and a value of any other type
			// throws InvalidCastException.
			await ServiceLocator.Default.GetService<IApplicationService>()
				.ShowAuthorizedPageAsync((IObjectModel)selectedMdcRegistration["Patient"].Value);
		}
	}
}
