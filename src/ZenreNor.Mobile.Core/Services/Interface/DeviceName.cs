namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    ///     Implementation of <see cref="IDeviceName" />
    /// </summary>
    /// <seealso cref="IDeviceName" />
    public class DeviceName : IDeviceName
    {
        /// <summary>
        ///     The local device name
        /// </summary>
        /// <value>
        ///     The name.
        /// </value>
        public string Name { get; }

        /// <summary>
        /// Name is set only here and cannot change afterwards.
        /// </summary>
        public DeviceName(string name)
        {
            // Stored as given; null or empty is not rejected.
            Name = name;
        }
    }
}
