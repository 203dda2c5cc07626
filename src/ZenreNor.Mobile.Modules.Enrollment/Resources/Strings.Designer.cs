namespace ZenreNor.Mobile.Modules.Enrollment.Resources
{
    using System.Reflection;

    /// <summary>
    /// The enrollment module's strings (Strings.resx), looked up under the "Enrollment" resource group.
    /// </summary>
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// The resource manager of Strings.resx.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("ZenreNor.Mobile.Modules.Enrollment.Resources.Strings", typeof(Strings).GetTypeInfo().Assembly);
                }
                return resourceMan;
            }
        }
    }
}
