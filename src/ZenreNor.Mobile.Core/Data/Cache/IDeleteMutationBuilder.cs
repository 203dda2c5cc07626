namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Delete Mutation builder interface
    /// </summary>
    public interface IDeleteMutationBuilder : IMutationBuilder
    {
    }
}
