/*
 * Implements the prescription contract as thin forwarding methods that each describe the call as
 * an ActionInfo and pass it to the delegate given at construction. Every method has the same
 * shape: an operation name, a request URI, a response URI formed by appending Response, an ordered
 * array of parameter descriptions and the expected return type. The result of _workFunc is then
 * cast to ExchangeCollection or ExchangeObject. No method keeps state beyond the two delegates,
 * which are set once in the constructor and never reassigned.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class IPrescriptionServiceProxy : IPrescriptionService, IServiceProxy
	{
		/// <summary>
		/// Synchronous handler that every method in this class calls; it must return an object of
		/// the calling method's declared return type, or the cast that follows throws
		/// InvalidCastException.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate so callers can create this proxy from
		/// the two delegates alone, without referencing the class.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
			{
			return NewProxy;
			}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
			{
			return new IPrescriptionServiceProxy(workFunc, workAsyncFunc);
			}

		/// <summary>
		/// Neither delegate is checked for null; a null _workFunc surfaces only when a contract
		/// method is first called, as a NullReferenceException.
		/// </summary>
		public IPrescriptionServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
			{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
			}
		public ExchangeCollection GetActivePrescriptions(ServiceQueryOptions options)
			{
			// The array holds only the options argument; its type comes from typeof on the
			// declared type, so a null options value is still recorded as ServiceQueryOptions.
			var actionInfo = new ActionInfo("GetActivePrescriptions", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/GetActivePrescriptions", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/GetActivePrescriptionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			
			// For example, if _workFunc returns an object that is not an ExchangeCollection, this
			// cast throws InvalidCastException instead of handing back the wrong type.
			return (ExchangeCollection)_workFunc(actionInfo);
			}	
		/// <summary>
		/// Differs from GetActivePrescriptions only in the operation name and the two URIs; the
		/// parameter list and return type are the same.
		/// </summary>
		public ExchangeCollection GetPlannedPrescriptions(ServiceQueryOptions options)
			{
			var actionInfo = new ActionInfo("GetPlannedPrescriptions", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/GetPlannedPrescriptions", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/GetPlannedPrescriptionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			
			return (ExchangeCollection)_workFunc(actionInfo);
			}	
		public ExchangeCollection GetActiveAndPlannedPrescriptions(ServiceQueryOptions options)
			{
			var actionInfo = new ActionInfo("GetActiveAndPlannedPrescriptions", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/GetActiveAndPlannedPrescriptions", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/GetActiveAndPlannedPrescriptionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			
			return (ExchangeCollection)_workFunc(actionInfo);
			}	
		public ExchangeCollection GetStoppedAndCompletedPrescriptions(ServiceQueryOptions options)
			{
			var actionInfo = new ActionInfo("GetStoppedAndCompletedPrescriptions", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/GetStoppedAndCompletedPrescriptions", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/GetStoppedAndCompletedPrescriptionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			
			return (ExchangeCollection)_workFunc(actionInfo);
			}	
		public ExchangeObject GetPrescription([HiXClassId(ClassId="MEDICAT_RECDEEL")] HiXObjectReference prescription, ServiceViewOptions options)
			{
			// The HiXClassId attribute on the parameter is not copied into the ActionInfo; each
			// entry holds only the name, declared type and value, in the method's own parameter
			// order.
			var actionInfo = new ActionInfo("GetPrescription", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/GetPrescription", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/GetPrescriptionResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			
			return (ExchangeObject)_workFunc(actionInfo);
			}	
		public ExchangeObject CreatePrescriptionFromTemplate([HiXClassId(ClassId="MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplate, ServiceViewOptions options)
			{
			var actionInfo = new ActionInfo("CreatePrescriptionFromTemplate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/CreatePrescriptionFromTemplate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/CreatePrescriptionFromTemplateResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescriptionTemplate", typeof(HiXObjectReference), prescriptionTemplate), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			
			return (ExchangeObject)_workFunc(actionInfo);
			}	
		public ExchangeObject AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbc([HiXClassId(ClassId="MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplate, Dictionary<string, string> warningHandlingTexts, [HiXClassId(ClassId="ZINDEX_132")] HiXObjectReference supplementalProductIndication, [HiXParameter(AllowNull=true)]string expensiveMedicineCustomIndication, [HiXClassId(ClassId="EPISODE_DBCPER")] HiXObjectReference dbc, ServiceViewOptions options)
			{
			// Six entries are built in signature order: template, warning texts, supplemental
			// indication, custom indication text, dbc, options. Their literal name strings must be
			// kept in step with the parameter names by hand, because nothing ties them together.
			var actionInfo = new ActionInfo("AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbc", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbc", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbcResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescriptionTemplate", typeof(HiXObjectReference), prescriptionTemplate), new ActionParameterInfo("warningHandlingTexts", typeof(Dictionary<string, string>), warningHandlingTexts), new ActionParameterInfo("supplementalProductIndication", typeof(HiXObjectReference), supplementalProductIndication), new ActionParameterInfo("expensiveMedicineCustomIndication", typeof(string), expensiveMedicineCustomIndication), new ActionParameterInfo("dbc", typeof(HiXObjectReference), dbc), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			
			return (ExchangeObject)_workFunc(actionInfo);
			}	
		public ExchangeCollection GetSupplementalProductIndicationsForPrescription([HiXClassId(ClassId="MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplate, ServiceQueryOptions options)
			{
			// Same call shape as GetDbcsForPrescription below: a template reference plus query
			// options, returning an ExchangeCollection.
			var actionInfo = new ActionInfo("GetSupplementalProductIndicationsForPrescription", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/GetSupplementalProductIndicationsForPrescription", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/GetSupplementalProductIndicationsForPrescriptionResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescriptionTemplate", typeof(HiXObjectReference), prescriptionTemplate), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			
			return (ExchangeCollection)_workFunc(actionInfo);
			}	
		public ExchangeCollection GetDbcsForPrescription([HiXClassId(ClassId="MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplate, ServiceQueryOptions options)
			{
			// The final ActionInfo argument is null in every method of this class, as it is in the
			// administer-action proxy.
			var actionInfo = new ActionInfo("GetDbcsForPrescription", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/GetDbcsForPrescription", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionService/GetDbcsForPrescriptionResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescriptionTemplate", typeof(HiXObjectReference), prescriptionTemplate), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			
			return (ExchangeCollection)_workFunc(actionInfo);
			}	
	}
}
