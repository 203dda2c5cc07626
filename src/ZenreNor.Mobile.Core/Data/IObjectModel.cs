namespace ZenreNor.Mobile.Core.Data
{
    using ZenreNor.PlatformServices.Shared.Protocol;
    using System.Threading.Tasks;

    /// <summary>
    /// The base of every managed server object. It carries the server reference, the edit state and
    /// the commit or discard operations used by the editors.
    /// </summary>
    public interface IObjectModel : ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// Gets the source data that the managed instance uses.
        /// </summary>
        object DataSource { get; }

        /// <summary>
        /// Gets the unique identifier used by the server to retrieve/send the exchange instance
        /// of this managed instance.
        /// </summary>
        HiXObjectReference ObjectId { get; }

        /// <summary>
        /// Gets the current state of the object.
        /// </summary>
        ObjectModelState ObjectState { get; }

        /// <summary>
        /// Starts the edit process.
        /// </summary>
        /// <returns></returns>
        IObjectModel Edit();

        /// <summary>
        /// Creates a copy of the data contained by this managed instance in a newly instantiated TResult.
        /// </summary>
        /// <typeparam name="TResult">The type of manages instance to create.</typeparam>
        /// <returns>A newly created instance of TResult.</returns>
        TResult CreateResult<TResult>() where TResult : class;

        /// <summary>
        /// Commits the changes in this managed instance to the underlying data source.
        /// </summary>
        /// <returns></returns>
        Task CommitChangesAsync();

        /// <summary>
        /// Discards the changes to this managed instance.
        /// </summary>
        /// <returns></returns>
        Task DiscardChangesAsync();
    }
}
