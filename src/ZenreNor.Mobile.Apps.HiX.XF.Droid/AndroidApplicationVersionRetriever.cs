/*
 * Reports the app's version strings through IApplicationVersionRetriever. The public version comes
 * from the Android package manager, while the internal build label and build date come from an XML
 * resource embedded in this assembly. Each property read reopens and reparses that resource, so
 * nothing is cached, and a missing root or element returns the literal "Error" rather than
 * throwing.
 */
using System;
using System.Reflection;
using System.Xml.Linq;

using Android.Content;
using Android.Content.PM;

using ZenreNor.Mobile.Core;

using Application = Android.App.Application;

namespace ZenreNor.Mobile.Apps.HiX.XF.Droid
{
	public class AndroidApplicationVersionRetriever : IApplicationVersionRetriever
	{
		public string Version
		{
			get
			{
				var context = Application.Context;
				return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
			}
		}

		public string InternalVersion
		{
			get
			{
				Assembly assembly = GetType().Assembly;
				using (var stream = assembly.GetManifestResourceStream($"{assembly.GetName().Name}.InternalVersion.xml"))
				{
					var xml = XDocument.Load(stream);
					if (xml.Root != null)
					{
						var buildType = xml.Root.Element("BuildType");
						var buildNumber = xml.Root.Element("BuildNumber");
						if (buildType != null && buildNumber != null)
						{
							// For BuildNumber 512 and BuildType Release this yields "512
							// (Release)".
							return $"{buildNumber.Value} ({buildType.Value})";
						}
					}
				}

				return "Error";
			}
		}

		public string BuildDate
		{
			get
			{
				Assembly assembly = GetType().Assembly;
				using (var stream = assembly.GetManifestResourceStream($"{assembly.GetName().Name}.InternalVersion.xml"))
				{
					var xml = XDocument.Load(stream);
					if (xml.Root != null)
					{
						var buildDate = xml.Root.Element("BuildDate");
						if (buildDate != null)
						{
							return $"{buildDate.Value}";
						}
					}
				}

				return "Error";
			}
		}
	}
}
