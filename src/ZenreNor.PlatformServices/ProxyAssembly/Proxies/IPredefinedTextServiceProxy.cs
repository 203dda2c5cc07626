/*
 * Implements the synchronous predefined-text contract by building the same ActionInfo values as
 * the task-based proxy and passing each one to the synchronous work function. The object that
 * function returns is cast to the method's result type. Here the first ActionInfo argument is the
 * plain operation name with no Async suffix. The action URIs are identical to those of the async
 * proxy, so both proxies address the same operations. Instances come from NewProxy or from the
 * delegate that NewProxyDelegate returns, and both take the two work functions. Every method here
 * calls _workFunc and returns when it does.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	using global::ZenreNor.PlatformServices.PredefinedText.Contracts;
	using global::ZenreNor.PlatformServices.Shared.Utilities;
	using System;
	using global::ZenreNor.PlatformServices.Shared.Protocol;
	using System.Threading.Tasks;

	/// <summary>
	/// Sealed, and holds no state beyond the two delegates, mirroring the async proxy for the
	/// synchronous interface.
	/// </summary>
	public sealed class IPredefinedTextServiceProxy : global::ZenreNor.PlatformServices.PredefinedText.Contracts.IPredefinedTextService, IServiceProxy
	{
		/// <summary>
		/// Each method calls this delegate directly. Its result must be an instance of the method's
		/// return type or null, otherwise the cast throws InvalidCastException to the caller.
		/// </summary>
		private readonly System.Func<ActionInfo, object> _workFunc;
		private readonly System.Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// The NewProxy method group converts to CreateServiceProxyDelegate, so callers can create
		/// this proxy without naming its type.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new ZenreNor.PlatformServices.ProxyAssembly.Proxies.IPredefinedTextServiceProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Keeps both delegates exactly as passed.
		/// </summary>
		public IPredefinedTextServiceProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// Builds an ActionInfo whose URIs, parameter list and result type match the async proxy's;
		/// only the name differs, as it lacks the Async suffix.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetMyPredefinedTextExecutorsByClassIdAndFieldName(string classId, string fieldName, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options)
		{
			// Parameters are recorded in contract order, each with its declared type from typeof
			// rather than the runtime type of its value, so a null options value still carries
			// ServiceQueryOptions.
			var action =
				new ActionInfo(
					"GetMyPredefinedTextExecutorsByClassIdAndFieldName",
					"http://schemas.zenrenor.com/platformservices/servicecontract/IPredefinedTextService/GetMyPredefinedTextExecutorsByClassIdAndFieldName",
					"http://schemas.zenrenor.com/platformservices/servicecontract/IPredefinedTextService/GetMyPredefinedTextExecutorsByClassIdAndFieldNameResponse",
					new ActionParameterInfo[] {
						new ActionParameterInfo("classId", typeof(string), classId),
						new ActionParameterInfo("fieldName", typeof(string), fieldName),
						new ActionParameterInfo("plainText", typeof(bool), plainText),
						new ActionParameterInfo("simpleInputField", typeof(bool), simpleInputField),
						new ActionParameterInfo("simpleOptionList", typeof(bool), simpleOptionList),
						new ActionParameterInfo("collectionInputFieldWithUI", typeof(bool), collectionInputFieldWithUI),
						new ActionParameterInfo("nestedPredefinedText", typeof(bool), nestedPredefinedText),
						new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
					typeof(ExchangeCollection),
					null);
			// Any exception from the work function reaches the caller unchanged, since no handling
			// surrounds the call.
			return (ExchangeCollection)this._workFunc(action);
		}

		/// <summary>
		/// The class ids here are literals equal to the constants in
		/// PredefinedTextContractConstants, and the two must change together.
		/// </summary>
		public string ExecutePlainTextPredefinedTextForClassIdAndFieldName([HiXClassId("PDTEXT_PREDEFTEX")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference predefinedTextId, [HiXClassId("PDTEXT_DICLINK")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dictionaryLinkId, string classId, string fieldName)
		{
			var action =
				new ActionInfo(
					"ExecutePlainTextPredefinedTextForClassIdAndFieldName",
					"http://schemas.zenrenor.com/platformservices/servicecontract/IPredefinedTextService/ExecutePlainTextPredefinedTextForClassIdAndFieldName",
					"http://schemas.zenrenor.com/platformservices/servicecontract/IPredefinedTextService/ExecutePlainTextPredefinedTextForClassIdAndFieldNameResponse",
					new ActionParameterInfo[] {
						new ActionParameterInfo("predefinedTextId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), predefinedTextId),
						new ActionParameterInfo("dictionaryLinkId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dictionaryLinkId),
						new ActionParameterInfo("classId", typeof(string), classId),
						new ActionParameterInfo("fieldName", typeof(string), fieldName)},
					typeof(string),
					null);
			// A null result from the work function is returned as null, and a non-string object
			// throws InvalidCastException.
			return (string)this._workFunc(action);
		}

		/// <summary>
		/// Same shape as the class-id variant, but the first entry is targetObjectId as a
		/// HiXObjectReference instead of a classId string.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetMyPredefinedTextExecutors([DisableHiXClassIdValidation()] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference targetObjectId, string fieldName, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options)
		{
			var action =
				new ActionInfo(
					"GetMyPredefinedTextExecutors",
					"http://schemas.zenrenor.com/platformservices/servicecontract/IPredefinedTextService/GetMyPredefinedTextExecutors",
					"http://schemas.zenrenor.com/platformservices/servicecontract/IPredefinedTextService/GetMyPredefinedTextExecutorsResponse",
					new ActionParameterInfo[] {
						new ActionParameterInfo("targetObjectId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), targetObjectId),
						new ActionParameterInfo("fieldName", typeof(string), fieldName),
						new ActionParameterInfo("plainText", typeof(bool), plainText),
						new ActionParameterInfo("simpleInputField", typeof(bool), simpleInputField),
						new ActionParameterInfo("simpleOptionList", typeof(bool), simpleOptionList),
						new ActionParameterInfo("collectionInputFieldWithUI", typeof(bool), collectionInputFieldWithUI),
						new ActionParameterInfo("nestedPredefinedText", typeof(bool), nestedPredefinedText),
						new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
					typeof(ExchangeCollection),
					null);
			return (ExchangeCollection)this._workFunc(action);
		}

		/// <summary>
		/// Sends three object references and a field name, and the response URI is again the
		/// request URI with Response appended.
		/// </summary>
		public string ExecutePlainTextPredefinedText([HiXClassId("PDTEXT_PREDEFTEX")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference predefinedTextId, [HiXClassId("PDTEXT_DICLINK")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dictionaryLinkId, [DisableHiXClassIdValidation()] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference targetObjectId, string fieldName)
		{
			var action =
				new ActionInfo(
					"ExecutePlainTextPredefinedText",
					"http://schemas.zenrenor.com/platformservices/servicecontract/IPredefinedTextService/ExecutePlainTextPredefinedText",
					"http://schemas.zenrenor.com/platformservices/servicecontract/IPredefinedTextService/ExecutePlainTextPredefinedTextResponse",
					new ActionParameterInfo[] {
						new ActionParameterInfo("predefinedTextId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), predefinedTextId),
						new ActionParameterInfo("dictionaryLinkId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dictionaryLinkId),
						new ActionParameterInfo("targetObjectId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), targetObjectId),
						new ActionParameterInfo("fieldName", typeof(string), fieldName)},
					typeof(string),
					null);
			return (string)this._workFunc(action);
		}
	}
} // ZenreNor.PlatformServices.ProxyAssembly.Proxies
