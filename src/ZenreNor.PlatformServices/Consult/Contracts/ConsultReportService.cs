/*
 * Declares the consult report service contract twice: once synchronously, and once task-based with
 * the contract and each operation named after the synchronous form, so both describe one set of
 * operations. Most operations take ServiceQueryOptions and return either an ExchangeCollection
 * tagged CONSULT_REGPART or an ExchangeObject of filter data. The two single-object lookups take
 * ServiceViewOptions instead. Attributes on returns and parameters tag each with a class id, and
 * all operations but GetMyCareInstanceType carry HiXPatientRequired. No state is held here, so any
 * change to a signature, name or tag in one interface needs the same change in the other.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
namespace ZenreNor.PlatformServices.Consult.Contracts
{
    #region Interface Definitions
    
    /// <summary>
    /// Synchronous contract whose method names are the operation names that the async contract's
    /// Name arguments repeat word for word.
    /// </summary>
    [global::ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IConsultReportService
    {
        
        /// <summary>
        /// Unfiltered part query. Every GetParts variant in this interface tags its return with the
        /// same class id, CONSULT_REGPART, so only the filtering inputs differ between them.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_REGPART")]
        [HiXPatientRequired()]
        ExchangeCollection GetParts(ServiceQueryOptions options);

        /// <summary>
        /// In C#, [HiXPatientRequired] without parentheses is the same attribute use as
        /// [HiXPatientRequired()]; neither passes an argument.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_REGPART")]
        [HiXPatientRequired]
        ExchangeCollection GetPartsForMobilePatientApp(ServiceQueryOptions options);

        /// <summary>
        /// Obsolete without the error flag only raises a compile-time warning, so existing callers
        /// still build. The suggested replacement adds a search text and a collection of
        /// DOSSIER_EPDDIAG episode references.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_REGPART")]
        [HiXPatientRequired()]
        [Obsolete("Use GetPartsForPrimaryCareForSearchTextAndEpisodes instead.")]
        ExchangeCollection GetPartsForPrimaryCare(ServiceQueryOptions options);

        /// <summary>
        /// Narrows primary care parts by searchText and by a collection reference of episodes
        /// tagged DOSSIER_EPDDIAG, while the result keeps the CONSULT_REGPART tag.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_REGPART")]
        [HiXPatientRequired()]
        ExchangeCollection GetPartsForPrimaryCareForSearchTextAndEpisodes(string searchText, [HiXClassIdAttribute("DOSSIER_EPDDIAG")] HiXCollectionReference episodeIds, ServiceQueryOptions options);

        /// <summary>
        /// Secondary care counterpart; it has no episode-filtered form, only the search-term
        /// overload further down.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_REGPART")]
        [HiXPatientRequired()]
        ExchangeCollection GetPartsForSecondaryCare(ServiceQueryOptions options);
        
        /// <summary>
        /// Both untyped filter-data operations return the shared class id CONSULT_FILTERDAT. Their
        /// typed replacements each declare a distinct id per setting, so switching changes the
        /// declared return class but not the ExchangeObject type.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_FILTERDAT")]
        [HiXPatientRequired()]
        [Obsolete("Use GetTypedFilterDataForPrimaryCare instead")]
        ExchangeObject GetFilterDataForPrimaryCare(ServiceQueryOptions options);
        
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_FILTERDAT")]
        [HiXPatientRequired()]
        [Obsolete("Use GetTypedFilterDataForSecondaryCare instead")]
        ExchangeObject GetFilterDataForSecondaryCare(ServiceQueryOptions options);

        /// <summary>
        /// The primary, secondary and patient typed forms return CONSULT_PRIFILTERDAT,
        /// CONSULT_SECFILTERDAT and CONSULT_PATFILTERDAT respectively, all from the same
        /// ServiceQueryOptions input.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_PRIFILTERDAT")]
        [HiXPatientRequired()]
        ExchangeObject GetTypedFilterDataForPrimaryCare(ServiceQueryOptions options);

        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_SECFILTERDAT")]
        [HiXPatientRequired()]
        ExchangeObject GetTypedFilterDataForSecondaryCare(ServiceQueryOptions options);

        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_PATFILTERDAT")]
        [HiXPatientRequired()]
        ExchangeObject GetTypedFilterDataForPatient(ServiceQueryOptions options);

        /// <summary>
        /// Search-term variants put searchText ahead of options, the same order as the episodes
        /// variant. The secondary and primary forms differ only in name.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_REGPART")]
        [HiXPatientRequired()]
        ExchangeCollection GetPartsForSecondaryCareForSearchTerm(string searchText, ServiceQueryOptions options);

        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_REGPART")]
        [HiXPatientRequired]
        ExchangeCollection GetPartsForPrimaryCareForSearchTerm(string searchText, ServiceQueryOptions options);
        
        /// <summary>
        /// Only operation whose HiXPatientRequired is given an argument,
        /// HiXPatientRequiredType.Null; every other tagged operation uses the parameterless form.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_SEARCHIST")]
        [HiXPatientRequired(HiXPatientRequiredType.Null)]
        ExchangeCollection GetMySearchHistory(ServiceQueryOptions options);

        /// <summary>
        /// Fetches one part by reference. The input is tagged CONSULT_REGPART, but the return
        /// carries DisableHiXClassIdValidation in place of a class id, and the operation takes
        /// ServiceViewOptions rather than query options.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: DisableHiXClassIdValidation()]
        [HiXPatientRequired()]
        ExchangeObject GetPartObject([HiXClassId("CONSULT_REGPART")] HiXObjectReference registrationPartId, ServiceViewOptions options);

        /// <summary>
        /// The only member with no HiXPatientRequired attribute at all; it takes ServiceViewOptions
        /// and returns CONSULT_CAREINSTANCE.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_CAREINSTANCE")]
        ExchangeObject GetMyCareInstanceType(ServiceViewOptions options);
    }

    /// <summary>
    /// Task-based twin of the synchronous contract. Name on the service attribute is
    /// IConsultReportService, and each operation Name drops the Async suffix, so the pair declares
    /// the same contract and operation names. Attributes and parameter order are repeated member
    /// for member across all fifteen operations and must be kept in step.
    /// </summary>
    [global::ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.vendor.example/platformservices/servicecontract", Name="IConsultReportService")]
    public interface IConsultReportServiceAsync
    {
        
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetParts")]
        [return: HiXClassIdAttribute("CONSULT_REGPART")]
        [HiXPatientRequired()]
        System.Threading.Tasks.Task<ExchangeCollection> GetPartsAsync(ServiceQueryOptions options);
        
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetPartsForMobilePatientApp")]
        [return: HiXClassIdAttribute("CONSULT_REGPART")]
        [HiXPatientRequired()]
        System.Threading.Tasks.Task<ExchangeCollection> GetPartsForMobilePatientAppAsync(ServiceQueryOptions options);
        
        /// <summary>
        /// Obsolete is repeated here so that async callers get the same compile warning as
        /// synchronous ones.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetPartsForPrimaryCare")]
        [return: HiXClassIdAttribute("CONSULT_REGPART")]
        [HiXPatientRequired()]
        [Obsolete("Use GetPartsForPrimaryCareForSearchTextAndEpisodes instead.")]
        System.Threading.Tasks.Task<ExchangeCollection> GetPartsForPrimaryCareAsync(ServiceQueryOptions options);

        /// <summary>
        /// The DOSSIER_EPDDIAG tag on episodeIds is written out again because the two interfaces
        /// share no declarations.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetPartsForPrimaryCareForSearchTextAndEpisodes")]
        [return: HiXClassIdAttribute("CONSULT_REGPART")]
        [HiXPatientRequired()]
        System.Threading.Tasks.Task<ExchangeCollection> GetPartsForPrimaryCareForSearchTextAndEpisodesAsync(string searchText, [HiXClassIdAttribute("DOSSIER_EPDDIAG")] HiXCollectionReference episodeIds, ServiceQueryOptions options);
        
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetPartsForSecondaryCare")]
        [return: HiXClassIdAttribute("CONSULT_REGPART")]
        [HiXPatientRequired()]
        System.Threading.Tasks.Task<ExchangeCollection> GetPartsForSecondaryCareAsync(ServiceQueryOptions options);
        
        /// <summary>
        /// Same CONSULT_FILTERDAT return tag as the synchronous obsolete forms; the typed async
        /// operations below are the replacements named in the message.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetFilterDataForPrimaryCare")]
        [return: HiXClassIdAttribute("CONSULT_FILTERDAT")]
        [HiXPatientRequired()]
        [Obsolete("Use GetTypedFilterDataForPrimaryCare instead")]
        System.Threading.Tasks.Task<ExchangeObject> GetFilterDataForPrimaryCareAsync(ServiceQueryOptions options);
        
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetFilterDataForSecondaryCare")]
        [return: HiXClassIdAttribute("CONSULT_FILTERDAT")]
        [HiXPatientRequired()]
        [Obsolete("Use GetTypedFilterDataForSecondaryCare instead")]
        System.Threading.Tasks.Task<ExchangeObject> GetFilterDataForSecondaryCareAsync(ServiceQueryOptions options);

        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetTypedFilterDataForPrimaryCare")]
        [return: HiXClassIdAttribute("CONSULT_PRIFILTERDAT")]
        [HiXPatientRequired()]
        System.Threading.Tasks.Task<ExchangeObject> GetTypedFilterDataForPrimaryCareAsync(ServiceQueryOptions options);

        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetTypedFilterDataForSecondaryCare")]
        [return: HiXClassIdAttribute("CONSULT_SECFILTERDAT")]
        [HiXPatientRequired()]
        System.Threading.Tasks.Task<ExchangeObject> GetTypedFilterDataForSecondaryCareAsync(ServiceQueryOptions options);

        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetTypedFilterDataForPatient")]
        [return: HiXClassIdAttribute("CONSULT_PATFILTERDAT")]
        [HiXPatientRequired()]
        System.Threading.Tasks.Task<ExchangeObject> GetTypedFilterDataForPatientAsync(ServiceQueryOptions options);
        
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetPartsForSecondaryCareForSearchTerm")]
        [return: HiXClassIdAttribute("CONSULT_REGPART")]
        [HiXPatientRequired()]
        System.Threading.Tasks.Task<ExchangeCollection> GetPartsForSecondaryCareForSearchTermAsync(string searchText, ServiceQueryOptions options);
        
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetPartsForPrimaryCareForSearchTerm")]
        [return: HiXClassIdAttribute("CONSULT_REGPART")]
        [HiXPatientRequired]
        System.Threading.Tasks.Task<ExchangeCollection> GetPartsForPrimaryCareForSearchTermAsync(string searchText, ServiceQueryOptions options);
        
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetMySearchHistory")]
        [return: HiXClassIdAttribute("CONSULT_SEARCHIST")]
        [HiXPatientRequired(HiXPatientRequiredType.Null)]
        System.Threading.Tasks.Task<ExchangeCollection> GetMySearchHistoryAsync(ServiceQueryOptions options);
        
        /// <summary>
        /// Same split as the synchronous GetPartObject: the input reference is tagged
        /// CONSULT_REGPART, and class id validation is disabled on the returned object.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetPartObject")]
        [return: DisableHiXClassIdValidation()]
        [HiXPatientRequired()]
        System.Threading.Tasks.Task<ExchangeObject> GetPartObjectAsync([HiXClassId("CONSULT_REGPART")] HiXObjectReference registrationPartId, ServiceViewOptions options);
        
        /// <summary>
        /// Returns Task&lt;ExchangeObject&gt; and, like its synchronous form, has no
        /// HiXPatientRequired attribute.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetMyCareInstanceType")]
        [return: HiXClassIdAttribute("CONSULT_CAREINSTANCE")]
        System.Threading.Tasks.Task<ExchangeObject> GetMyCareInstanceTypeAsync(ServiceViewOptions options);
    }
    #endregion
}
