/*
 * Lists isolation indication registrations in a collection view model that acts as its own data
 * provider. RetrieveDataProviderAsync builds a repository service caller for the
 * "IsolationIndicationList" view and wraps it with service-caller status. A context passed to the
 * constructor is attached to the caller before wrapping.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Repositories;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dcr.ViewModels
{
	/// <summary>
	/// ViewModel for Isolation Indication Overview View
	/// </summary>
	public class IsolationIndicationOverviewViewModel : CollectionViewModel<IDcrRegistration>, ISupportsDataProvider
	{
		#region Private Fields

		private ServiceCallContext _serviceCallContext;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance with the given service call context
		/// </summary>
		public IsolationIndicationOverviewViewModel(ServiceCallContext serviceCallContext) => _serviceCallContext = serviceCallContext;

		#endregion

		#region Private properties

		/// <summary>
		/// The repository is resolved through the service locator on every access.
		/// </summary>
		private IDcrRepository DcrRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IDcrRepository>();

		#endregion

		#region Overrides of CollectionViewModel<IDcrRegistration>

		/// <inheritdoc />
		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return this;
		}

		#endregion

		#region ISupportsDataProvider

		public Task<DataProvider> RetrieveDataProviderAsync()
		{
			// Each call builds a new service caller.
			var serviceCaller = DcrRepository.GetIsolationIndicationServiceCaller(true, default, null, ApplicationInfo.ApplicationViewFolder + "IsolationIndicationList");
			// A null context leaves the caller's own context in place.
			if (_serviceCallContext != null)
			{
				((IServiceCaller)serviceCaller).Context = _serviceCallContext;
			}

			return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(serviceCaller));
		}

		#endregion
	}
}
