namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Interface for a tabular row provider.
    /// </summary>
    public interface ITabularRowProvider
    {
        /// <summary>
        /// Gets the hash code for the tabular row.
        /// </summary>
        int HashCode { get; }
    }
}
