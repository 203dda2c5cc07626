/*
 * Implements the task-based predefined-text contract by packing each call into an ActionInfo and
 * handing it to an async delegate supplied at construction. The awaited object is then cast to the
 * method's result type. The proxy does no transport work itself; the delegates decide how an
 * action is carried out. Instances come from NewProxy, or from the delegate that NewProxyDelegate
 * returns, and both take a synchronous and an asynchronous work function. Each ActionInfo carries
 * a method name, the request and response action URIs, the parameters in contract order and the
 * expected result type.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	using global::ZenreNor.PlatformServices.PredefinedText.Contracts;
	using global::ZenreNor.PlatformServices.Shared.Utilities;
	using System;
	using global::ZenreNor.PlatformServices.Shared.Protocol;
	using System.Threading.Tasks;

	/// <summary>
	/// It implements IServiceProxy alongside the contract so that the factory methods can return it
	/// under that shared type.
	/// </summary>
	public sealed class IPredefinedTextServiceAsyncProxy : global::ZenreNor.PlatformServices.PredefinedText.Contracts.IPredefinedTextServiceAsync, IServiceProxy
	{
		private readonly System.Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Every method here awaits this delegate with the packed ActionInfo. It must yield an
		/// object of the declared result type or null; otherwise the cast after the await throws
		/// InvalidCastException.
		/// </summary>
		private readonly System.Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so that
		/// delegate type must have NewProxy's parameter list and return type.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new ZenreNor.PlatformServices.ProxyAssembly.Proxies.IPredefinedTextServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Stores both delegates as given; the proxy holds no other state.
		/// </summary>
		public IPredefinedTextServiceAsyncProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// The first ActionInfo argument is this method's own name with the Async suffix, while
		/// both URIs use the contract operation name without it, matching the OperationContract
		/// Name on the interface.
		/// </summary>
		public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyPredefinedTextExecutorsByClassIdAndFieldNameAsync(string classId, string fieldName, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options)
		{
			// Each ActionParameterInfo pairs a name with its declared type from typeof, so a null
			// options value still travels with ServiceQueryOptions as its type. The response URI
			// is the request URI plus Response.
			var action =
				new ActionInfo(
					"GetMyPredefinedTextExecutorsByClassIdAndFieldNameAsync",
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
			// ConfigureAwait(false) lets the continuation run without returning to the caller's
			// synchronization context; a null result is cast and returned as null.
			return (ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
		}

		/// <summary>
		/// The literal class ids in these attributes equal
		/// PredefinedTextContractConstants.PredefinedTextClassId and
		/// PredefinedTextDictionaryLinkClassId, so a change to those constants needs the same
		/// change here.
		/// </summary>
		public async System.Threading.Tasks.Task<string> ExecutePlainTextPredefinedTextForClassIdAndFieldNameAsync([HiXClassId("PDTEXT_PREDEFTEX")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference predefinedTextId, [HiXClassId("PDTEXT_DICLINK")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dictionaryLinkId, string classId, string fieldName)
		{
			var action =
				new ActionInfo(
					"ExecutePlainTextPredefinedTextForClassIdAndFieldNameAsync",
					"http://schemas.zenrenor.com/platformservices/servicecontract/IPredefinedTextService/ExecutePlainTextPredefinedTextForClassIdAndFieldName",
					"http://schemas.zenrenor.com/platformservices/servicecontract/IPredefinedTextService/ExecutePlainTextPredefinedTextForClassIdAndFieldNameResponse",
					new ActionParameterInfo[] {
						new ActionParameterInfo("predefinedTextId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), predefinedTextId),
						new ActionParameterInfo("dictionaryLinkId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dictionaryLinkId),
						new ActionParameterInfo("classId", typeof(string), classId),
						new ActionParameterInfo("fieldName", typeof(string), fieldName)},
					typeof(string),
					null);
			// Any non-string object from the delegate makes the returned task fault with
			// InvalidCastException.
			return (string)await this._workAsyncFunc(action).ConfigureAwait(false);
		}

		/// <summary>
		/// Same parameter list as the class-id variant, except that targetObjectId replaces classId
		/// and carries DisableHiXClassIdValidation.
		/// </summary>
		public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyPredefinedTextExecutorsAsync([DisableHiXClassIdValidation()] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference targetObjectId, string fieldName, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options)
		{
			var action =
				new ActionInfo(
					"GetMyPredefinedTextExecutorsAsync",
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
			// Follows the same await-and-cast path as the class-id variant and expects an
			// ExchangeCollection.
			return (ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes three references and a field name, and only targetObjectId lacks a class-id
		/// attribute.
		/// </summary>
		public async System.Threading.Tasks.Task<string> ExecutePlainTextPredefinedTextAsync([HiXClassId("PDTEXT_PREDEFTEX")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference predefinedTextId, [HiXClassId("PDTEXT_DICLINK")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dictionaryLinkId, [DisableHiXClassIdValidation()] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference targetObjectId, string fieldName)
		{
			var action =
				new ActionInfo(
					"ExecutePlainTextPredefinedTextAsync",
					"http://schemas.zenrenor.com/platformservices/servicecontract/IPredefinedTextService/ExecutePlainTextPredefinedText",
					"http://schemas.zenrenor.com/platformservices/servicecontract/IPredefinedTextService/ExecutePlainTextPredefinedTextResponse",
					new ActionParameterInfo[] {
						new ActionParameterInfo("predefinedTextId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), predefinedTextId),
						new ActionParameterInfo("dictionaryLinkId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dictionaryLinkId),
						new ActionParameterInfo("targetObjectId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), targetObjectId),
						new ActionParameterInfo("fieldName", typeof(string), fieldName)},
					typeof(string),
					null);
			return (string)await this._workAsyncFunc(action).ConfigureAwait(false);
		}
	}
} // ZenreNor.PlatformServices.ProxyAssembly.Proxies
