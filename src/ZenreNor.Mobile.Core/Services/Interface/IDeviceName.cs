namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Interface to gather the device name that is
    /// displayed for users. This name is used within 
    /// Connection protocol.       
    /// 
    /// For example for an iOS device this will be on this format:
    /// 'User's iPhone'
    /// 
    /// </summary>
    public interface IDeviceName
    {
        /// <summary>
        /// Gets the device name of the actual device
        /// in a user friendly description.
        /// </summary>
        string Name { get; }
    }
}
