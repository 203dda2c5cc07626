/*
 * App settings base that reports the platform as Device.RuntimePlatform, sealed so subclasses
 * cannot change it.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Application
{
	public abstract class XFAppSettings : AppSettings
	{
		/// <inheritdoc/>
		protected sealed override string AppPlatform => Device.RuntimePlatform;
	}
}
