namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Marks a repository: a collection of service callers that belong to one concept, registered with the <see cref="Services.Interface.IRepositoryService"/>.
    /// </summary>
    public interface IRepository
    {
    }
}
