using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Essentials;

namespace ZenreNor.Mobile.Core.XF.Services
{
	/// <summary>
	/// Aanbieder implementatie voor de <see cref="IUriService"/>.
	/// </summary>
	/// <seealso cref="IUriService" />
	public sealed class UriService : IUriService
	{

		/// <inheritdoc/>
		public Task<bool> CanOpenUriAsync(Uri uri)
		{
			// The check is handed to IAppInfoService, so the answer depends on that service.
			return ServiceLocator.Default.GetService<IAppInfoService>().CanOpenUriAsync(uri);
		}

		/// <inheritdoc/>
		public void OpenUri(Uri uri)
		{
			if (uri == null)
				throw new ArgumentNullException(nameof(uri));

			// Null is rejected before the flag is set, so the flag is never left raised by a bad
			// argument.
			ApplicationInfo.IntentStarting = true;
			// The flag stays raised for the pause that the hand-off causes (BaseMainActivity.OnPaused
			// clears it); a launch that throws clears it at once.
			try
			{
				Launcher.OpenAsync(uri);
			}
			catch
			{
				ApplicationInfo.IntentStarting = false;
				throw;
			}
		}
	}
}
