#pragma warning disable 1591

namespace ZenreNor.Mobile.Core.XF.Platform.Droid {
	
	
	/// <summary>
	/// The resource ids this library names; the application's Resource.UpdateIdValues sets them to the
	/// application's values.
	/// </summary>
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public partial class Attribute {
			
			public static int borderlessButtonStyle = 2130837642;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Drawable {
			
			public static int abc_ic_clear_material = 2131099688;
			
			public static int divider = 2131099757;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			public static int navigation_bar_item_large_label_view = 2131230932;
			
			public static int navigation_bar_item_small_label_view = 2131230933;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			public static int Tabbar = 2131427440;
			
			public static int TextView = 2131427441;
			
			public static int Toolbar = 2131427442;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Style {
			
			public static int AppBottomSheetDialogTheme = 2131689481;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
