namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    /// <summary>
    /// Stelt methoden in voor het initialiseren van Xamarin.Forms voor renderers.
    /// </summary>
    public static class Renderers
    {
        #region Constructors & Destructors

        /// <summary>
        /// Initialiseert de renderers.
        /// </summary>
        public static void Init()
        {
        }

        #endregion
    }
}
