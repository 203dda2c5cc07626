namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Defintion for the write data access mode of the service call.
    /// </summary>
    public enum ServiceCallDefinitionDataAccessMode
    {
        /// <summary>
        /// The service call will only read data.
        /// </summary>
        Read,

        /// <summary>
        /// The service call will write data.
        /// </summary>
        Write
    }
}
