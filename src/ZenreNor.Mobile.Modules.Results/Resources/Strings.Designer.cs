namespace ZenreNor.Mobile.Modules.Results.Resources
{
    using System.Reflection;

    /// <summary>
    /// The results module's strings (Strings.resx), looked up under the "Results" resource group.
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
                    resourceMan = new global::System.Resources.ResourceManager("ZenreNor.Mobile.Modules.Results.Resources.Strings", typeof(Strings).GetTypeInfo().Assembly);
                }
                return resourceMan;
            }
        }
    }
}
