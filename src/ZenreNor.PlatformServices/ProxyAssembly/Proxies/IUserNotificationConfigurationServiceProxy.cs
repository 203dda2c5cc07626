/*
 * Applies the same pass-through proxy pattern to the user notification configuration contract.
 * Each of its two methods wraps its name, action URIs, ordered arguments and result type in an
 * ActionInfo. It runs that through the synchronous work delegate set in the constructor and casts
 * the returned object to the contract's type. Instances come from NewProxy or from the delegate
 * returned by NewProxyDelegate.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  public sealed class IUserNotificationConfigurationServiceProxy : ZenreNor.PlatformServices.Routing.Contracts.IUserNotificationConfigurationService, IServiceProxy
  {
    private readonly Func<ActionInfo, object> _workFunc;
    private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

    /// <summary>
    /// Bound to this class's own NewProxy, so the returned delegate builds notification
    /// configuration proxies, not routing proxies.
    /// </summary>
    public static CreateServiceProxyDelegate NewProxyDelegate()
    {
      return new CreateServiceProxyDelegate(IUserNotificationConfigurationServiceProxy.NewProxy);
    }

    public static IServiceProxy NewProxy(
      Func<ActionInfo, object> workFunc,
      Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      return (IServiceProxy) new IUserNotificationConfigurationServiceProxy(workFunc, workAsyncFunc);
    }

    public IUserNotificationConfigurationServiceProxy(
      Func<ActionInfo, object> workFunc,
      Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      // Stored without checks; a null work delegate only fails when a contract method invokes it.
      this._workFunc = workFunc;
      this._workAsyncFunc = workAsyncFunc;
    }

    public ExchangeObject GetNotificationNameObject(
      [HiXClassId("ZP_NOTIFICATIONNAME")] HiXObjectReference objectId,
      ServiceViewOptions options)
    {
      // The proxy does not enforce the class-id attribute on objectId; objectId and options go
      // into a two-entry array in signature order.
      return (ExchangeObject) this._workFunc(new ActionInfo(nameof (GetNotificationNameObject), "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationConfigurationService/GetNotificationNameObject", "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationConfigurationService/GetNotificationNameObjectResponse", new ActionParameterInfo[2]
      {
        new ActionParameterInfo(nameof (objectId), typeof (HiXObjectReference), (object) objectId),
        new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
      }, typeof (ExchangeObject), (object) null));
    }

    public ExchangeCollection GetHealthPortalNotificationNames(ServiceQueryOptions options)
    {
      // A failed cast here surfaces as InvalidCastException after the delegate has finished its
      // work.
      return (ExchangeCollection) this._workFunc(new ActionInfo(nameof (GetHealthPortalNotificationNames), "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationConfigurationService/GetHealthPortalNotificationNames", "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationConfigurationService/GetHealthPortalNotificationNamesResponse", new ActionParameterInfo[1]
      {
        new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
      }, typeof (ExchangeCollection), (object) null));
    }
  }
}
