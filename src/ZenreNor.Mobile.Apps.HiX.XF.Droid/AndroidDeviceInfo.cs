/*
 * Supplies device and OS details to the shared core through IDeviceInfo, reading them from
 * Android's Build class. The five descriptive properties fill their backing fields on first read
 * and reuse them after that; a null or empty result is fetched again on the next read. The device
 * identifier is never cached: each read takes the hardware serial and, when Android reports it as
 * "unknown", falls back to the secure AndroidId setting.
 */
using Android.OS;
using Android.Provider;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;

using Application = Android.App.Application;

namespace ZenreNor.Mobile.Apps.HiX.XF.Droid
{
	internal class AndroidDeviceInfo : IDeviceInfo
	{
		private string _deviceManufacturer;
		private string _deviceModel;
		private string _systemArchitecture;
		private string _systemFamily;
		private string _systemVersion;

		public string DeviceManufacturer
		{
			get
			{
				if (string.IsNullOrEmpty(_deviceManufacturer))
				{
					_deviceManufacturer = Build.Manufacturer;
				}

				return _deviceManufacturer;
			}
		}
		
		public string DeviceModel
		{
			get
			{
				if (string.IsNullOrEmpty(_deviceModel))
				{
					_deviceModel = Build.Model;
				}

				return _deviceModel;
			}
		}
		
		public string SystemArchitecture
		{
			get
			{
				if (string.IsNullOrEmpty(_systemArchitecture))
				{
					_systemArchitecture = Build.CpuAbi;
				}

				return _systemArchitecture;
			}
		}
		
		public string SystemFamily
		{
			get
			{
				if (string.IsNullOrEmpty(_systemFamily))
				{
					_systemFamily = Build.VERSION.SdkInt.ToString();
				}

				return _systemFamily;
			}
		}
		
		public string SystemVersion
		{
			get
			{
				if (string.IsNullOrEmpty(_systemVersion))
				{
					_systemVersion = Build.VERSION.Release;
				}

				return _systemVersion;
			}
		}
		
		public string UniqueDeviceId => GetValidDeviceId();

		public PlatformType DevicePlatform => PlatformType.Android;
		
		private string GetValidDeviceId()
		{
			string deviceId = Build.Serial;
			// If the settings lookup throws, the exception is swallowed and the method still
			// returns "unknown".
			if (deviceId == "unknown")
			{
				try
				{
					deviceId = Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);
				}
				catch (System.Exception)
				{
				}
			}

			return deviceId;
		}
	}
}
