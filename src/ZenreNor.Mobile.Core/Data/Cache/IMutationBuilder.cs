namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Mutation builder interface: builds the mutations that an offline change makes to the cached data.
    /// </summary>
    public interface IMutationBuilder
    {
    }
}
