/*
 * Base for service calls that return a single ExchangeObject, adding nothing to the generic
 * definition.
 */
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data.Has
{
    public abstract class HasObjectServiceCallDefinition<TService>
        : HasServiceCallDefinition<TService, ExchangeObject> where TService : class
    {
    }
}
