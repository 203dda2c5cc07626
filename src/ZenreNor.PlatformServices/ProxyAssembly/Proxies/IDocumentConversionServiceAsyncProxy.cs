/*
 * Implements the async contract by describing each call as an ActionInfo and passing it to an
 * injected async work function, then casting the returned object to the method's result type. The
 * ActionInfo holds the method name, request and response action URIs, the named and typed
 * parameter values, and the expected result type. Instances come from the constructor, NewProxy,
 * or the delegate from NewProxyDelegate, all taking the same pair of functions.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.DocumentConversion.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies;
public sealed class IDocumentConversionServiceAsyncProxy : IDocumentConversionServiceAsync, IServiceProxy
{
    /// <summary>
    /// Returns the NewProxy method group as a CreateServiceProxyDelegate, so a caller can build
    /// this proxy from the two work functions without naming the type.
    /// </summary>
    public static CreateServiceProxyDelegate NewProxyDelegate()
    {
        return NewProxy;
    }
    public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
        return new IDocumentConversionServiceAsyncProxy(workFunc, workAsyncFunc);
    }
    private readonly Func<ActionInfo, object> _workFunc;
    private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
    public IDocumentConversionServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
        _workFunc = workFunc;
        _workAsyncFunc = workAsyncFunc;
    }
    public async Task<byte[]> GetDocumentAsPDFAsync([HiXClassId("WI_DOCUMENT")] HiXObjectReference documentId)
    {
        // The first argument keeps the Async method name, while the action URIs use the contract
        // operation name GetDocumentAsPDF.
        ActionInfo actionInfo = new ActionInfo("GetDocumentAsPDFAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConversionService/GetDocumentAsPDF", "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConversionService/GetDocumentAsPDFResponse", new ActionParameterInfo[] { new ActionParameterInfo("documentId", typeof(HiXObjectReference), documentId) }, typeof(byte[]), null);
        // ConfigureAwait(false) keeps the continuation off any captured context; a non-null result
        // of another type makes the cast throw InvalidCastException.
        return (byte[])await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false);
    }
    public async Task<string> GetDocumentAsHtmlAsync([HiXClassId("WI_DOCUMENT")] HiXObjectReference documentId, bool setTableWidthAuto, double? maxImageWidth)
    {
        // Parameters are listed in signature order with their declared types, so a null
        // maxImageWidth is still sent as double?.
        ActionInfo actionInfo = new ActionInfo("GetDocumentAsHtmlAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConversionService/GetDocumentAsHtml", "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConversionService/GetDocumentAsHtmlResponse", new ActionParameterInfo[] { new ActionParameterInfo("documentId", typeof(HiXObjectReference), documentId), new ActionParameterInfo("setTableWidthAuto", typeof(bool), setTableWidthAuto), new ActionParameterInfo("maxImageWidth", typeof(double?), maxImageWidth) }, typeof(string), null);
        return (string)await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false);
    }
}
