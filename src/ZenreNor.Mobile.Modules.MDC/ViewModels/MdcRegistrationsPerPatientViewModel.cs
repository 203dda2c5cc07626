/*
 * Lists MDC registrations per patient, filtered only by the selected MDC definitions. Selecting a
 * row opens the registration detail view through the "Mdc/ShowMdcRegistrationDetailView" action.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.MDC.Models;
using ZenreNor.Mobile.Modules.MDC.Models.Filter;
using ZenreNor.Mobile.Modules.MDC.Repositories;
using static ZenreNor.MacAllan.ActionLink;

namespace ZenreNor.Mobile.Modules.MDC.ViewModels
{
	public class MdcRegistrationsPerPatientViewModel : MdcBaseOverviewViewModel
	{
		protected override IServiceCaller GetMdcRegistrationsServiceCaller()
		{
			// Returns null until definitions are selected; unlike the planning list, no date or
			// location is sent.
			return Filter == null || Filter.SelectedMdcDefinitions == null
				? null
				: MdcRepository.Instance
					.GetMdcMdcRegistrationsPerPatientServiceCaller(Filter.SelectedMdcDefinitions?.ToHiXCollectionReference("MDC_DEFINITION")).AsPager();
		}

		protected override IServiceCaller<MdcRegistrationFilterData> GetMdcRegistrationFilterDataServiceCaller()
		{
			return MdcRepository.Instance.GetMdcRegistrationsPerPatientFilterDataServiceCaller();
		}

		protected override void InitializeFilter(MdcRegistrationFilterData filterData)
		{
			// Null filter data leaves Filter null, which prevents reloads in the base and makes it
			// report a faulted provider.
			if(filterData == null)
				return;

			Filter = new MdcRegistrationsPerPatientFilter(filterData);
		}

		protected override async Task SelectMdcRegistrationAsync(MdcRegistration selectedMdcRegistration)
		{
			// The selected registration itself is passed as the action's argument, which the
			// detail view model casts back to MdcRegistration.
			await ExecuteAsync("Mdc/ShowMdcRegistrationDetailView", selectedMdcRegistration)
				.WithActivityIndicatorAsync(this);
		}
	}
}
