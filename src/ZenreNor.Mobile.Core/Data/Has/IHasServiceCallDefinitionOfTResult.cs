namespace ZenreNor.Mobile.Core.Data.Has
{
    /// <summary>
    /// Interface for a service call definition with a result which can be used in a HASPortal.
    /// </summary>
    /// <typeparam name="TResult">The type of the result.</typeparam>
    public interface IHasServiceCallDefinition<TResult> : IHasServiceCallDefinition, IServiceCallDefinition<TResult>
    {
    }
}
