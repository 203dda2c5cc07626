/*
 * Declares the document conversion contract in two forms: a synchronous interface, and an
 * asynchronous one whose contract and operation names are set to match it, so both describe the
 * same service operations. Each operation takes a document reference tagged with class id
 * "WI_DOCUMENT" and is marked HiXPatientRequired.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DocumentConversion.Contracts;

[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
public interface IDocumentConversionService
{
    [OperationContract]
    [HiXPatientRequired]
    byte[] GetDocumentAsPDF([HiXClassId("WI_DOCUMENT")] HiXObjectReference documentId);

    [OperationContract]
    [HiXPatientRequired]
    string GetDocumentAsHtml([HiXClassId("WI_DOCUMENT")] HiXObjectReference documentId, bool setTableWidthAuto, double? maxImageWidth);
}

/// <summary>
/// Name drops the Async suffix so this interface maps to the same contract name as
/// IDocumentConversionService.
/// </summary>
[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract",
    Name = "IDocumentConversionService")]
public interface IDocumentConversionServiceAsync
{
    /// <summary>
    /// The explicit operation name lets the Async method bind to the same operation as
    /// GetDocumentAsPDF.
    /// </summary>
    [OperationContract(Name = "GetDocumentAsPDF")]
    [HiXPatientRequired]
    Task<byte[]> GetDocumentAsPDFAsync([HiXClassId("WI_DOCUMENT")] HiXObjectReference documentId);

    [OperationContract(Name = "GetDocumentAsHtml")]
    [HiXPatientRequired]
    Task<string> GetDocumentAsHtmlAsync([HiXClassId("WI_DOCUMENT")] HiXObjectReference documentId, bool setTableWidthAuto,
        double? maxImageWidth);
}
