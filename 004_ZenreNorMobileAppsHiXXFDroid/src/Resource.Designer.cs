namespace ZenreNor.Mobile.Apps.HiX.XF.Droid {
    /// <summary>
    ///  Helper class that contains all defined resources.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
    public partial class Resource {
        static Resource() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
    }
}
