/*
 * Turns calls on the async navigation node service contract into ActionInfo descriptions and hands
 * each one to a caller-supplied async work function, which carries out the call and returns an
 * untyped result. Instances are built through NewProxy, which NewProxyDelegate exposes as a
 * CreateServiceProxyDelegate, so a factory can create proxies without naming this class. Each
 * service method packs its action name, request and response action URIs, ordered parameters with
 * declared types, and the expected result type, then awaits the work function and casts the object
 * back. The only state is the two functions fixed at construction.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Async proxy for service contract `ZenreNor.PlatformServices.Consult.Contracts.INavigationNodeService, ZenreNor.PlatformServices.Consult.Contracts, Version=6.3.0.0, Culture=neutral, PublicKeyToken=null`.
    /// </summary>
    public sealed class INavigationNodeServiceAsyncProxy : INavigationNodeServiceAsync, IServiceProxy
    {
        /// <summary>
        /// Get delegate for creating proxy.
        /// </summary>
        /// <returns>A delegate for creating the proxy.</returns>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // Method group conversion: NewProxy's signature must stay compatible with
            // CreateServiceProxyDelegate, or this line stops compiling.
            return NewProxy;
        }

        /// <summary>
        /// Create a new proxy instance.
        /// </summary>
        /// <param name="workFunc">Function used for performing synchronous actions.</param>
        /// <param name="workAsyncFunc">Function used for performing asynchronous actions.</param>
        /// <returns>A proxy instance.</returns>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Both functions are passed through unchecked, so a null workAsyncFunc is accepted
            // here and only fails with a NullReferenceException when a service method is first
            // called.
            return new INavigationNodeServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Every service method in this class sends its ActionInfo through this function and awaits
        /// the returned task for the result object.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Create a new proxy instance.
        /// </summary>
        /// <param name="workFunc">Function used for performing synchronous actions.</param>
        /// <param name="workAsyncFunc">Function used for performing asynchronous actions.</param>
        public INavigationNodeServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // The fields are readonly, so the functions chosen here stay fixed for the proxy's
            // lifetime.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Action for `GetNavigationObject`.<br />
        /// Action: `http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/GetNavigationObject`.<br />
        /// Response: `http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/GetNavigationObjectResponse`.<br />
        /// </summary>
        /// <param name="registrationId">Parameter `registrationId`.</param>
        /// <param name="objectsProviderId">Parameter `objectsProviderId`.</param>
        /// <param name="plainText">Parameter `plainText`.</param>
        /// <param name="simpleInputField">Parameter `simpleInputField`.</param>
        /// <param name="simpleOptionList">Parameter `simpleOptionList`.</param>
        /// <param name="collectionInputFieldWithUI">Parameter `collectionInputFieldWithUI`.</param>
        /// <param name="nestedPredefinedText">Parameter `nestedPredefinedText`.</param>
        /// <param name="options">Parameter `options`.</param>
        /// <returns>Return value.</returns>
        public async Task<ExchangeObject> GetNavigationObjectAsync(
            [HiXClassId("CONSULT_REG_DFT")][HiXClassId("CONSULT_REGISTRATION")] HiXObjectReference registrationId,
            [HiXClassId("SYSTEEM_OBJSPROVIDER")] HiXObjectReference objectsProviderId,
            bool plainText,
            bool simpleInputField,
            bool simpleOptionList,
            bool collectionInputFieldWithUI,
            bool nestedPredefinedText,
            ServiceViewOptions options)
        {
            // The first string keeps the C# method name with its Async suffix, while both URIs use
            // the contract action name without it. The parameter array lists all eight arguments
            // in signature order, with each name copied as a string literal, so renaming or
            // reordering a parameter means updating the matching entry here.
            // typeof(ExchangeObject) tells the work function which result type the caller expects.
            var actionInfo = new ActionInfo(
                "GetNavigationObjectAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/GetNavigationObject",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/GetNavigationObjectResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("registrationId", typeof(HiXObjectReference), registrationId),
                    new ActionParameterInfo("objectsProviderId", typeof(HiXObjectReference), objectsProviderId),
                    new ActionParameterInfo("plainText", typeof(bool), plainText),
                    new ActionParameterInfo("simpleInputField", typeof(bool), simpleInputField),
                    new ActionParameterInfo("simpleOptionList", typeof(bool), simpleOptionList),
                    new ActionParameterInfo("collectionInputFieldWithUI", typeof(bool), collectionInputFieldWithUI),
                    new ActionParameterInfo("nestedPredefinedText", typeof(bool), nestedPredefinedText),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null);
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context. The cast yields null when the work function returns null
            // (if ExchangeObject is a reference type) and throws InvalidCastException when the
            // returned object is of any other type.
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Action for `ExecutePlainTextPredefinedText`.<br />
        /// Action: `http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/ExecutePlainTextPredefinedText`.<br />
        /// Response: `http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/ExecutePlainTextPredefinedTextResponse`.<br />
        /// </summary>
        /// <param name="predefinedTextId">Parameter `predefinedTextId`.</param>
        /// <param name="registrationId">Parameter `registrationId`.</param>
        /// <returns>Return value.</returns>
        public async Task<string> ExecutePlainTextPredefinedTextAsync(
            [HiXClassId("PDTEXT_PREDEFTEX")] HiXObjectReference predefinedTextId,
            [HiXClassId("CONSULT_REG_DFT")][HiXClassId("CONSULT_REGISTRATION")] HiXObjectReference registrationId)
        {
            // Only the two object references are described, predefinedTextId first and
            // registrationId second, matching the signature; the declared result type is string.
            var actionInfo = new ActionInfo(
                "ExecutePlainTextPredefinedTextAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/ExecutePlainTextPredefinedText",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/ExecutePlainTextPredefinedTextResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("predefinedTextId", typeof(HiXObjectReference), predefinedTextId),
                    new ActionParameterInfo("registrationId", typeof(HiXObjectReference), registrationId)
                },
                typeof(string),
                null);
            // A null result becomes a null string; a non-string result makes the cast throw
            // InvalidCastException after the await completes.
            return (string) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Action for `ExecutePlainTextPredefinedTextSetting`.<br />
        /// Action: `http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/ExecutePlainTextPredefinedTextSetting`.<br />
        /// Response: `http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/ExecutePlainTextPredefinedTextSettingResponse`.<br />
        /// </summary>
        /// <param name="registrationPartId">Parameter `registrationPartId`.</param>
        /// <param name="settingId">Parameter `settingId`.</param>
        /// <param name="predefinedTextId">Parameter `predefinedTextId`.</param>
        /// <param name="insertSettingLogTypeId">Parameter `insertSettingLogTypeId`.</param>
        /// <param name="keyword">Parameter `keyword`.</param>
        /// <returns>Return value.</returns>
        public async Task<string> ExecutePlainTextPredefinedTextSettingAsync(
            [HiXClassId("CONSULT_REGPART")][HiXClassId("CONSULT_REGPART_DFT")] HiXObjectReference registrationPartId,
            [HiXClassId("CONSULT_SETTING")] HiXObjectReference settingId,
            [HiXClassId("PDTEXT_PREDEFTEX")] HiXObjectReference predefinedTextId,
            [HiXClassId("CONSULT_ACTLOGTYPE")] HiXObjectReference insertSettingLogTypeId,
            string keyword)
        {
            // Five parameters are packed in signature order: four object references and the
            // keyword string. The keyword is passed unchanged, including null or empty values,
            // since nothing here checks it. The attributes on the signature are not copied into
            // the ActionParameterInfo entries; each entry records only the name, declared type and
            // value.
            var actionInfo = new ActionInfo(
                "ExecutePlainTextPredefinedTextSettingAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/ExecutePlainTextPredefinedTextSetting",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INavigationNodeService/ExecutePlainTextPredefinedTextSettingResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("registrationPartId", typeof(HiXObjectReference), registrationPartId),
                    new ActionParameterInfo("settingId", typeof(HiXObjectReference), settingId),
                    new ActionParameterInfo("predefinedTextId", typeof(HiXObjectReference), predefinedTextId),
                    new ActionParameterInfo("insertSettingLogTypeId", typeof(HiXObjectReference), insertSettingLogTypeId),
                    new ActionParameterInfo("keyword", typeof(string), keyword)
                },
                typeof(string),
                null);
            // As in the other methods, the awaited object is cast straight to string, so a null
            // result comes back as null and any non-string result throws InvalidCastException.
            return (string) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
