[assembly: global::Android.Runtime.ResourceDesignerAttribute("ZenreNor.Mobile.Apps.HiX.XF.Droid.Resource", IsApplication = true)]

namespace ZenreNor.Mobile.Apps.HiX.XF.Droid
{
	/// <summary>
	/// The application's resource ids that the code names (from ZenreNor.Mobile.Droid/Resources and the
	/// AppCompat and Material libraries), and the refresh of the libraries' ids.
	/// </summary>
	public partial class Resource
	{
		/// <summary>
		/// Copies the application's ids into the Resource class of the Android library (ZenreNor.Mobile.Core.XF.Platform.Droid), whose ids
		/// are only known once the application's resources are put together.
		/// </summary>
		public static void UpdateIdValues()
		{
			global::ZenreNor.Mobile.Core.XF.Platform.Droid.Resource.Attribute.borderlessButtonStyle = Attribute.borderlessButtonStyle;
			global::ZenreNor.Mobile.Core.XF.Platform.Droid.Resource.Drawable.abc_ic_clear_material = Drawable.abc_ic_clear_material;
			global::ZenreNor.Mobile.Core.XF.Platform.Droid.Resource.Drawable.divider = Drawable.divider;
			global::ZenreNor.Mobile.Core.XF.Platform.Droid.Resource.Id.navigation_bar_item_large_label_view = Id.navigation_bar_item_large_label_view;
			global::ZenreNor.Mobile.Core.XF.Platform.Droid.Resource.Id.navigation_bar_item_small_label_view = Id.navigation_bar_item_small_label_view;
			global::ZenreNor.Mobile.Core.XF.Platform.Droid.Resource.Layout.Tabbar = Layout.Tabbar;
			global::ZenreNor.Mobile.Core.XF.Platform.Droid.Resource.Layout.TextView = Layout.TextView;
			global::ZenreNor.Mobile.Core.XF.Platform.Droid.Resource.Layout.Toolbar = Layout.Toolbar;
			global::ZenreNor.Mobile.Core.XF.Platform.Droid.Resource.Style.AppBottomSheetDialogTheme = Style.AppBottomSheetDialogTheme;
		}

		public partial class Attribute
		{
			// aapt resource value: 0x7f02008a
			public const int borderlessButtonStyle = 2130837642;

			private Attribute()
			{
			}
		}

		public partial class Drawable
		{
			// aapt resource value: 0x7f060028
			public const int abc_ic_clear_material = 2131099688;

			// aapt resource value: 0x7f06006d
			public const int divider = 2131099757;

			// aapt resource value: 0x7f060081
			public const int icon_specialist = 2131099777;

			private Drawable()
			{
			}
		}

		public partial class Id
		{
			// aapt resource value: 0x7f080071
			public const int design_bottom_sheet = 2131230833;

			// aapt resource value: 0x7f0800d4
			public const int navigation_bar_item_large_label_view = 2131230932;

			// aapt resource value: 0x7f0800d5
			public const int navigation_bar_item_small_label_view = 2131230933;

			// aapt resource value: 0x7f080137
			public const int toolbar = 2131231031;

			private Id()
			{
			}
		}

		public partial class Layout
		{
			// aapt resource value: 0x7f0b0070
			public const int Tabbar = 2131427440;

			// aapt resource value: 0x7f0b0071
			public const int TextView = 2131427441;

			// aapt resource value: 0x7f0b0072
			public const int Toolbar = 2131427442;

			private Layout()
			{
			}
		}

		public partial class Style
		{
			// aapt resource value: 0x7f0f0009
			public const int AppBottomSheetDialogTheme = 2131689481;

			// aapt resource value: 0x7f0f00d1
			public const int MainTheme = 2131689681;

			// aapt resource value: 0x7f0f00d2
			public const int MainTheme_Splash = 2131689682;

			private Style()
			{
			}
		}
	}
}
