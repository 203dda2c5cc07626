/*
 * Declares synchronous and asynchronous forms of the same two read operations for a session's
 * fluid loss and fluid administration records. Each operation takes an object reference tagged
 * with its class id plus ServiceViewOptions, and returns one ExchangeObject.
 */
namespace ZenreNor.PlatformServices.Measurements.Contracts
{
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// The operations set no Name, while the matching async interface names each operation after
    /// the methods here.
    /// </summary>
    [ServiceContractAttribute(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IFluidService
    {

        [OperationContractAttribute()]
        [return: HiXClassIdAttribute("METINGEN_FLUIDOUT")]
        [return: HiXClassIdAttribute(ClassId="METINGEN_FLUIDOUT")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        ExchangeObject GetSessionFluidLoss([HiXClassIdAttribute(ClassId="METINGEN_FLUIDOUT")] HiXObjectReference sessionFluidLossId, ServiceViewOptions options);

        [OperationContractAttribute()]
        [return: HiXClassIdAttribute("METINGEN_FLUIDIN")]
        [return: HiXClassIdAttribute(ClassId="METINGEN_FLUIDIN")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        ExchangeObject GetSessionFluidAdministration([HiXClassIdAttribute(ClassId="METINGEN_FLUIDIN")] HiXObjectReference sessionFluidAdministrationId, ServiceViewOptions options);
    }

    /// <summary>
    /// Setting Name to IFluidService and giving each operation the synchronous method name lines
    /// this interface up with IFluidService, so both describe one contract.
    /// </summary>
    [ServiceContractAttribute(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract", Name="IFluidService")]
    public interface IFluidServiceAsync
    {

        [OperationContractAttribute(Name="GetSessionFluidLoss")]
        [return: HiXClassIdAttribute("METINGEN_FLUIDOUT")]
        [return: HiXClassIdAttribute(ClassId="METINGEN_FLUIDOUT")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeObject> GetSessionFluidLossAsync([HiXClassIdAttribute(ClassId="METINGEN_FLUIDOUT")] HiXObjectReference sessionFluidLossId, ServiceViewOptions options);

        [OperationContractAttribute(Name="GetSessionFluidAdministration")]
        [return: HiXClassIdAttribute("METINGEN_FLUIDIN")]
        [return: HiXClassIdAttribute(ClassId="METINGEN_FLUIDIN")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeObject> GetSessionFluidAdministrationAsync([HiXClassIdAttribute(ClassId="METINGEN_FLUIDIN")] HiXObjectReference sessionFluidAdministrationId, ServiceViewOptions options);
    }
}
