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
			// The finally block clears the flag even if the launch call throws.
			try
			{
				Launcher.OpenAsync(uri);
			}
			finally
			{
				ApplicationInfo.IntentStarting = false;
			}
		}
	}
}
