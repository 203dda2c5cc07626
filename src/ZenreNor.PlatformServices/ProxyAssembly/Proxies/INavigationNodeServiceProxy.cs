/*
 * Turns calls on the navigation node service interface into calls through a work function supplied
 * at construction. Each method packs its operation name, request and response action URIs, named
 * and typed arguments, and return type into an ActionInfo. It then calls the synchronous work
 * function and casts the result back to the interface's return type. Nothing else is kept between
 * calls: the two functions are set once in the constructor and only read afterwards.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Sealed and has no state of its own. What a call does rests entirely on the work function
	/// handed in, so the same proxy can be served by any transport or test stub that accepts an
	/// ActionInfo.
	/// </summary>
	public sealed class INavigationNodeServiceProxy : ZenreNor.PlatformServices.Consult.Contracts.INavigationNodeService, IServiceProxy
	{
		/// <summary>
		/// Hands out NewProxy as a method group. This compiles only while NewProxy's parameters and
		/// return type match CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		/// <summary>
		/// Factory behind NewProxyDelegate. It passes both functions straight to the constructor
		/// without checks.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<object> > workAsyncFunc)
		{
			return new INavigationNodeServiceProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Called once per interface method with that call's ActionInfo. Its return value is cast
		/// to the method's declared return type.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;

		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Null arguments are stored as given, so a null workFunc shows up only when a method is
		/// first called, as a NullReferenceException.
		/// </summary>
		public INavigationNodeServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetNavigationObject([HiXClassId("CONSULT_REG_DFT"), HiXClassId("CONSULT_REGISTRATION")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationId, [HiXClassId("SYSTEEM_OBJSPROVIDER")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference objectsProviderId, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// The parameter names and the order of the ActionParameterInfo entries match the
			// method signature. The action URI is the contract namespace plus the service name
			// plus the operation name, and the response URI adds "Response".
			var actionInfo = new ActionInfo("GetNavigationObject", "http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/GetNavigationObject", "http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/GetNavigationObjectResponse", new []{ new ActionParameterInfo("registrationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationId), new ActionParameterInfo("objectsProviderId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), objectsProviderId), new ActionParameterInfo("plainText", typeof(bool), plainText), new ActionParameterInfo("simpleInputField", typeof(bool), simpleInputField), new ActionParameterInfo("simpleOptionList", typeof(bool), simpleOptionList), new ActionParameterInfo("collectionInputFieldWithUI", typeof(bool), collectionInputFieldWithUI), new ActionParameterInfo("nestedPredefinedText", typeof(bool), nestedPredefinedText), new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options), }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			// The cast is unchecked beyond the runtime type. A null result comes back as null, and
			// any other object type throws InvalidCastException.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo);
		}

		public System.String ExecutePlainTextPredefinedText([HiXClassId("PDTEXT_PREDEFTEX")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference predefinedTextId, [HiXClassId("CONSULT_REG_DFT"), HiXClassId("CONSULT_REGISTRATION")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationId)
		{
			// Same packing as GetNavigationObject, but with two arguments and System.String as the
			// expected result type.
			var actionInfo = new ActionInfo("ExecutePlainTextPredefinedText", "http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/ExecutePlainTextPredefinedText", "http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/ExecutePlainTextPredefinedTextResponse", new []{ new ActionParameterInfo("predefinedTextId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), predefinedTextId), new ActionParameterInfo("registrationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationId), }, typeof(System.String), null);
			return (System.String)_workFunc(actionInfo);
		}

		public System.String ExecutePlainTextPredefinedTextSetting([HiXClassId("CONSULT_REGPART"), HiXClassId("CONSULT_REGPART_DFT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationPartId, [HiXClassId("CONSULT_SETTING")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference settingId, [HiXClassId("PDTEXT_PREDEFTEX")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference predefinedTextId, [HiXClassId("CONSULT_ACTLOGTYPE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference insertSettingLogTypeId, System.String keyword)
		{
			// Five arguments in signature order. The keyword string is passed as is, including
			// null.
			var actionInfo = new ActionInfo("ExecutePlainTextPredefinedTextSetting", "http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/ExecutePlainTextPredefinedTextSetting", "http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/ExecutePlainTextPredefinedTextSettingResponse", new []{ new ActionParameterInfo("registrationPartId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationPartId), new ActionParameterInfo("settingId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), settingId), new ActionParameterInfo("predefinedTextId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), predefinedTextId), new ActionParameterInfo("insertSettingLogTypeId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), insertSettingLogTypeId), new ActionParameterInfo("keyword", typeof(System.String), keyword), }, typeof(System.String), null);
			// A null from the work function is returned as a null string.
			return (System.String)_workFunc(actionInfo);
		}
	}
}
