namespace ZenreNor.Mobile.Apps.HiX.XF.Droid {
    /// <summary>
    ///  Helper class that contains all defined resources.
    /// </summary>
    public partial class Resource {
        static Resource() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
    }
}
