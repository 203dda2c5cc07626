/*
 * Lists a patient's problem registrations for one nursing view and care instance type, with the
 * view model acting as its own and only data provider.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;

using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
	public class ActiveProblemsViewModel : CollectionViewModel<ProblemRegistration>, ISupportsDataProvider
	{
		private HiXObjectReference _nursingViewId;
		private HiXObjectReference _careInstanceTypeId;

		public ActiveProblemsViewModel(HiXObjectReference nursingViewId, HiXObjectReference careInstanceTypeId)
		{
			_nursingViewId = nursingViewId;
			_careInstanceTypeId = careInstanceTypeId;
		}

		/// <summary>
		/// Because this is the sole provider, RetrieveDataProviderAsync below supplies all of the
		/// collection's data.
		/// </summary>
		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return this;
		}

		/// <summary>
		/// Nothing is awaited here, since only the service caller object is built and wrapped; the
		/// two ids from the constructor are passed through in that order.
		/// </summary>
		public virtual Task<DataProvider> RetrieveDataProviderAsync()
		{
			return Task.FromResult(
				DataProvider.CreateWithServiceCallerStatus(
					NursingReportRepository.Instance.GetProblemRegistrationsForPatientServiceCaller(_nursingViewId, _careInstanceTypeId)));
		}
	}
}
