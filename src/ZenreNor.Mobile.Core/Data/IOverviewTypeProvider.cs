namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Provides the <see cref="OverviewType"/> to use.
    /// </summary>
    internal interface IOverviewTypeProvider
    {
        /// <summary>
        /// The type of overview the <see cref="Selection"/> belongs to.
        /// </summary>
        OverviewType Type { get; }
    }
}
