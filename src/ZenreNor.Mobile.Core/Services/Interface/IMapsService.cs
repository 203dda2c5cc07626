namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Hands the address to the native maps app; nothing is returned to the caller.
    /// </summary>
    public interface IMapsService
    {
        /// <summary>
        /// Opens the native maps app with the provided address.
        /// </summary>
        /// <param name="address">Full address of patient.</param>
        void OpenMaps(string address);
    }
}
