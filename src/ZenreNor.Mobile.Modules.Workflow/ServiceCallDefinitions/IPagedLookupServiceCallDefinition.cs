/*
 * Declares a lookup that asynchronously resolves one object reference to an exchange object within
 * a given service call context.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    internal interface IPagedLookupServiceCallDefinition
    {
        Task<ExchangeObject> GetItemFromLookup(HiXObjectReference item, ServiceCallContext context);
    }
}
