/*
 * Implements the synchronous contract by describing each call as an ActionInfo and passing it to
 * an injected work function, whose object result is cast to the method's return type. The action
 * URIs equal those in the async proxy, so both proxies address the same operations. Instances come
 * from the constructor, NewProxy, or the delegate returned by NewProxyDelegate.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.DocumentConversion.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies;
public sealed class IDocumentConversionServiceProxy : IDocumentConversionService, IServiceProxy
{
    /// <summary>
    /// Returns NewProxy as a CreateServiceProxyDelegate, so a caller can create this proxy from the
    /// two work functions without naming the type.
    /// </summary>
    public static CreateServiceProxyDelegate NewProxyDelegate()
    {
        return NewProxy;
    }
    public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
        return new IDocumentConversionServiceProxy(workFunc, workAsyncFunc);
    }
    private readonly Func<ActionInfo, object> _workFunc;
    private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
    public IDocumentConversionServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
        _workFunc = workFunc;
        _workAsyncFunc = workAsyncFunc;
    }
    public byte[] GetDocumentAsPDF([HiXClassId("WI_DOCUMENT")] HiXObjectReference documentId)
    {
        ActionInfo actionInfo = new ActionInfo("GetDocumentAsPDF", "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConversionService/GetDocumentAsPDF", "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConversionService/GetDocumentAsPDFResponse", new ActionParameterInfo[] { new ActionParameterInfo("documentId", typeof(HiXObjectReference), documentId) }, typeof(byte[]), null);
        // The call blocks until _workFunc returns; a non-null result that is not a byte[] makes
        // the cast throw InvalidCastException.
        return (byte[])_workFunc(actionInfo);
    }
    public string GetDocumentAsHtml([HiXClassId("WI_DOCUMENT")] HiXObjectReference documentId, bool setTableWidthAuto, double? maxImageWidth)
    {
        // The parameter array follows the signature order with declared types, so a null
        // maxImageWidth is passed as double?.
        ActionInfo actionInfo = new ActionInfo("GetDocumentAsHtml", "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConversionService/GetDocumentAsHtml", "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConversionService/GetDocumentAsHtmlResponse", new ActionParameterInfo[] { new ActionParameterInfo("documentId", typeof(HiXObjectReference), documentId), new ActionParameterInfo("setTableWidthAuto", typeof(bool), setTableWidthAuto), new ActionParameterInfo("maxImageWidth", typeof(double?), maxImageWidth) }, typeof(string), null);
        // The cast requires the work function to return a string or null.
        return (string)_workFunc(actionInfo);
    }
}
