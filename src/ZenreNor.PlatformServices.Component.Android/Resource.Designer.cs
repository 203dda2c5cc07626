#pragma warning disable 1591

namespace ZenreNor.PlatformServices.Component.Android {
	
	
	/// <summary>
	/// AUTO-GENERATED Resource class. DO NOT EDIT!
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public Resource() {
		}
		
		public class Attribute
		{

			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Attribute()
			{
			}
		}
	}
}
#pragma warning restore 1591
