namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Represents the settings of a download batch.
    /// </summary>
    public abstract class DownloadSettings
    {
        /// <summary>
        /// Gets a <see cref="DownloadSettings"/> instance containing the default settings.
        /// </summary>
        /// <value>A <see cref="DownloadSettings"/> instance containing the default settings.</value>
        public static DownloadSettings Default => new DefaultDownloadSettings();

        /// <summary>
        /// Defines no settings of its own; each access to Default returns a new instance.
        /// </summary>
        private class DefaultDownloadSettings : DownloadSettings
        {
            public DefaultDownloadSettings()
            {
            }
        }
    }
}
