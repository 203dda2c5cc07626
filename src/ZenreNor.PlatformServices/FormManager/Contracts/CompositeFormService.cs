/*
 * Defines the composite-form service contract in two forms: a synchronous interface and a
 * Task-returning one with the same operations. The async interface reuses the contract name and
 * each operation name of the synchronous one, so both produce the same action URIs that the
 * proxies put into each ActionInfo. HiXClassId attributes tag form references and results with the
 * class id constants from FormManagerContractConstants.
 */
using System.Collections.Generic;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.FormManager.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface ICompositeFormService
    {
        /// <summary>
        /// Takes no arguments, so the proxies send an empty parameter array for it.
        /// </summary>
        [OperationContract]
        bool AllowCompositeForms();
        [OperationContract]
        [return: HiXClassId(ClassId = FormManagerContractConstants.CompositeForm.ClassId)]
        ExchangeCollection GetCompositeForms(ServiceQueryOptions options);
        [OperationContract]
        [return: HiXClassId(ClassId = FormManagerContractConstants.CompositeForm.ClassId)]
        ExchangeObject GetCompositeForm([HiXClassId(ClassId = FormManagerContractConstants.CompositeForm.ClassId)]HiXObjectReference compositeForm, ServiceViewOptions options);
        /// <summary>
        /// The returned collection is tagged with the CompositeForm class id, the same tag as
        /// GetCompositeForms, not a separate dynamic-action id.
        /// </summary>
        [OperationContract]
        [return: HiXClassId(ClassId = FormManagerContractConstants.CompositeForm.ClassId)]
        ExchangeCollection GetCompositeFormsDynamicActionData(ServiceQueryOptions options);
        /// <summary>
        /// Takes a CompositeForm reference but returns an object tagged CompositeFormData. Context
        /// is a list of ParameterValueBase items whose subclasses are declared as known types, so
        /// object and collection parameters can be mixed in one list.
        /// </summary>
        [OperationContract]
        [return: HiXClassId(ClassId = FormManagerContractConstants.CompositeFormData.ClassId)]
        ExchangeObject GetCompositeFormData([HiXClassId(ClassId = FormManagerContractConstants.CompositeForm.ClassId)]HiXObjectReference compositeForm, List<ParameterValueBase> context, ServiceViewOptions options);
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract]
        string GetPreparedStream([HiXClassId(ClassId = FormManagerContractConstants.CompositeForm.ClassId)]HiXObjectReference compositeForm, string stream);
    }

    /// <summary>
    /// Name fixes the contract name at ICompositeFormService. Without it the contract name would
    /// default to the interface name, ICompositeFormServiceAsync, and the actions would no longer
    /// match the synchronous contract.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "ICompositeFormService")]
    public interface ICompositeFormServiceAsync
    {
        /// <summary>
        /// Each Name here drops the Async suffix, so the operation keeps the synchronous contract's
        /// name and action.
        /// </summary>
        [OperationContract(Name = "AllowCompositeForms")]
        System.Threading.Tasks.Task<bool> AllowCompositeFormsAsync();
        [OperationContract(Name = "GetCompositeForms")]
        [return: HiXClassId(ClassId = FormManagerContractConstants.CompositeForm.ClassId)]
        System.Threading.Tasks.Task<ExchangeCollection> GetCompositeFormsAsync(ServiceQueryOptions options);
        [OperationContract(Name = "GetCompositeForm")]
        [return: HiXClassId(ClassId = FormManagerContractConstants.CompositeForm.ClassId)]
        System.Threading.Tasks.Task<ExchangeObject> GetCompositeFormAsync([HiXClassId(ClassId = FormManagerContractConstants.CompositeForm.ClassId)]HiXObjectReference compositeForm, ServiceViewOptions options);
        [OperationContract(Name = "GetCompositeFormsDynamicActionData")]
        [return: HiXClassId(ClassId = FormManagerContractConstants.CompositeForm.ClassId)]
        System.Threading.Tasks.Task<ExchangeCollection> GetCompositeFormsDynamicActionDataAsync(ServiceQueryOptions options);
        [OperationContract(Name = "GetCompositeFormData")]
        [return: HiXClassId(ClassId = FormManagerContractConstants.CompositeFormData.ClassId)]
        System.Threading.Tasks.Task<ExchangeObject> GetCompositeFormDataAsync([HiXClassId(ClassId = FormManagerContractConstants.CompositeForm.ClassId)]HiXObjectReference compositeForm, List<ParameterValueBase> context, ServiceViewOptions options);
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract(Name = "GetPreparedStream")]
        System.Threading.Tasks.Task<string> GetPreparedStreamAsync([HiXClassId(ClassId = FormManagerContractConstants.CompositeForm.ClassId)]HiXObjectReference compositeForm, string stream);
    }
}
