/*
 * Declares the navigation node service contract in synchronous and task-based forms, with the
 * latter named after the former so both describe one set of operations. One operation returns a
 * CONSULT_NAVOBJ object for a registration reference and an objects provider, taking five boolean
 * flags. The other two return a string from a predefined text, either for a registration or for a
 * registration part with a setting, a log type and a keyword. All operations carry
 * HiXPatientRequired, and several parameters are tagged with two class ids.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
namespace ZenreNor.PlatformServices.Consult.Contracts
{
    #region Interface Definitions

    [global::ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.vendor.example/platformservices/servicecontract")]
    public interface INavigationNodeService
    {
        
        /// <summary>
        /// registrationId is tagged with both CONSULT_REG_DFT and CONSULT_REGISTRATION. The five
        /// bools are positional and appear in the same order in the async form, so inserting one
        /// shifts every later argument for callers of both.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: HiXClassIdAttribute("CONSULT_NAVOBJ")]
        [HiXPatientRequired()]
        ExchangeObject GetNavigationObject([HiXClassIdAttribute("CONSULT_REG_DFT")] [HiXClassIdAttribute("CONSULT_REGISTRATION")] HiXObjectReference registrationId, [HiXClassId("SYSTEEM_OBJSPROVIDER")] HiXObjectReference objectsProviderId, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceViewOptions options);
        
        /// <summary>
        /// Returns a plain string with no return class tag. Note that predefinedTextId comes first
        /// here, before registrationId.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [HiXPatientRequired()]
        string ExecutePlainTextPredefinedText([HiXClassId("PDTEXT_PREDEFTEX")] HiXObjectReference predefinedTextId, [HiXClassIdAttribute("CONSULT_REG_DFT")] [HiXClassIdAttribute("CONSULT_REGISTRATION")] HiXObjectReference registrationId);
        
        /// <summary>
        /// Part-level variant: the part reference is tagged both CONSULT_REGPART and
        /// CONSULT_REGPART_DFT, alongside setting, predefined text and CONSULT_ACTLOGTYPE
        /// references and a free keyword string.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [HiXPatientRequired()]
         string ExecutePlainTextPredefinedTextSetting([HiXClassId("CONSULT_REGPART")] [HiXClassId("CONSULT_REGPART_DFT")] HiXObjectReference registrationPartId, [HiXClassId("CONSULT_SETTING")] HiXObjectReference settingId, [HiXClassId("PDTEXT_PREDEFTEX")] HiXObjectReference predefinedTextId, [HiXClassId("CONSULT_ACTLOGTYPE")] HiXObjectReference insertSettingLogTypeId, string keyword);
    }

    /// <summary>
    /// Async twin; its Name values repeat the synchronous names, so keep those names and every
    /// parameter order aligned.
    /// </summary>
    [global::ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.vendor.example/platformservices/servicecontract", Name="INavigationNodeService")]
    public interface INavigationNodeServiceAsync
    {
        
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetNavigationObject")]
        [return: HiXClassIdAttribute("CONSULT_NAVOBJ")]
        [HiXPatientRequired()]
        System.Threading.Tasks.Task<ExchangeObject> GetNavigationObjectAsync([HiXClassIdAttribute("CONSULT_REG_DFT")] [HiXClassIdAttribute("CONSULT_REGISTRATION")] HiXObjectReference registrationId, [HiXClassId("SYSTEEM_OBJSPROVIDER")] HiXObjectReference objectsProviderId, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceViewOptions options);
        
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="ExecutePlainTextPredefinedText")]
        [HiXPatientRequired()]
        System.Threading.Tasks.Task<string> ExecutePlainTextPredefinedTextAsync([HiXClassId("PDTEXT_PREDEFTEX")] HiXObjectReference predefinedTextId, [HiXClassIdAttribute("CONSULT_REG_DFT")] [HiXClassIdAttribute("CONSULT_REGISTRATION")] HiXObjectReference registrationId);
        
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="ExecutePlainTextPredefinedTextSetting")]
        [HiXPatientRequired()]
         System.Threading.Tasks.Task<string> ExecutePlainTextPredefinedTextSettingAsync([HiXClassId("CONSULT_REGPART")] [HiXClassId("CONSULT_REGPART_DFT")] HiXObjectReference registrationPartId, [HiXClassId("CONSULT_SETTING")] HiXObjectReference settingId, [HiXClassId("PDTEXT_PREDEFTEX")] HiXObjectReference predefinedTextId, [HiXClassId("CONSULT_ACTLOGTYPE")] HiXObjectReference insertSettingLogTypeId, string keyword);
    }
    #endregion
}
