using System;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Essentials;

namespace ZenreNor.Mobile.Core.XF.Services
{
	/// <summary>
	/// Aanbieder implementatie voor de <see cref="IFileLaunchService"/>.
	/// </summary>
	/// <seealso cref="IFileLaunchService" />
	public sealed class FileLaunchService : IFileLaunchService
	{
		/// <inheritdoc/>
		public void LaunchFile(string path, string contentType = null)
		{
			// Null is rejected before the flag is set, so the flag is never left raised by a bad
			// argument.
			if (path == null)
				throw new ArgumentNullException(nameof(path));

			// The flag stays raised for the pause that the hand-off causes (BaseMainActivity.OnPaused
			// clears it); a launch that throws clears it at once, and a failed launch task is
			// rethrown on the main thread.
			ApplicationInfo.IntentStarting = true;
			try
			{
				Launcher.OpenAsync(new OpenFileRequest { File = new ReadOnlyFile(path, contentType) }).ThrowExceptionOnMainThread();
			}
			catch
			{
				ApplicationInfo.IntentStarting = false;
				throw;
			}
		}
	}
}
