/*
 * Holds two flags about the my-shift feature, loads them once from MyShiftRepository, and resets
 * them when the user logs off. InitializeAsync checks whether the bed occupation call exists, then
 * reads the enabled flag and the treatment limitation flag. Clear, run on logoff or Dispose, sets
 * both flags back to false and allows a fresh load.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Publics.Services;
using ZenreNor.Mobile.Modules.Nursing.Repositories;

namespace ZenreNor.Mobile.Modules.Nursing.Services {
	public class MyShiftService : IMyShiftService, IDisposable {
		private bool _isInitialized;

		/// <summary>
		/// Resolved through the service locator and cast; it throws if the registered
		/// IMyShiftService is another type.
		/// </summary>
		public static MyShiftService Instance => (MyShiftService) ServiceLocator.Default.GetService<IMyShiftService>();

		protected IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

		public bool IsEnabled { get; private set; }

		public bool CanRetrieveHasTreatmentLimitation { get; private set; }

		public MyShiftService() {
			MessagingService.Subscribe<UserLoggedOffMessage>(this, msg => Clear());
		}

		public async Task InitializeAsync() {
			if (_isInitialized) {
				return;
			}

			// When the call is not available, both flags keep their current values, which are
			// false on a first load or after Clear.
			bool serviceCallAvailable = await MyShiftRepository.Instance.IsMyShiftBedOccupationServiceCallerAvailableAsync();
			if (serviceCallAvailable) {
				IsEnabled = (bool) await MyShiftRepository.Instance.GetMyShiftEnabledServiceCaller().ExecuteAsync();
				CanRetrieveHasTreatmentLimitation = await MyShiftRepository.Instance.CanRetrieveHasTreatmentLimitationAsync();
			}

			// Set only after the awaits succeed, so if one of them throws, the next call tries
			// again.
			_isInitialized = true;
		}

		private void Clear() {
			IsEnabled = false;
			CanRetrieveHasTreatmentLimitation = false;
			_isInitialized = false;
		}

		public void Dispose() {
			Clear();
			MessagingService?.Unsubscribe<UserLoggedOffMessage>(this);
		}
	}
}
