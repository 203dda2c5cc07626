/*
 * Turns each IBillingService call into an ActionInfo message and passes it to a delegate supplied
 * by the caller, so the actual dispatch or transport is handled outside this class. Every billing
 * method builds an ActionInfo with the operation name, a request action URI, a reply URI formed by
 * adding "Response", one ActionParameterInfo per argument in signature order, and the declared
 * return type. It then calls _workFunc synchronously and casts the object it gets back. Proxies
 * are created through NewProxy, either directly or through the CreateServiceProxyDelegate returned
 * by NewProxyDelegate. The two delegates are fixed at construction, and the proxy holds no other
 * state.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Billing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Implements both the billing contract and IServiceProxy. The class is sealed and keeps only
    /// two readonly delegates, so an instance carries no per-call state and one instance can serve
    /// any number of calls.
    /// </summary>
    public sealed class IBillingServiceProxy : IBillingService, IServiceProxy
    {
        /// <summary>
        /// Receives every billing request made by this class. Its returned object must have the
        /// method's declared return type, or be null for reference-type returns, because each
        /// method casts the result directly.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Holds the task-returning counterpart passed to the constructor. It takes the same
        /// ActionInfo and yields a Task of the untyped result.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the NewProxy method group as a CreateServiceProxyDelegate, so a factory can
        /// build proxies of this type without naming the concrete class. Each call to the returned
        /// delegate creates a new, independent proxy.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The method-group conversion compiles only while NewProxy's parameter list and return
            // type stay compatible with CreateServiceProxyDelegate. Changing NewProxy's signature
            // therefore breaks this line at compile time rather than at run time.
            return NewProxy;
        }

        /// <summary>
        /// Static factory that returns the new proxy typed as IServiceProxy. A caller that wants
        /// the billing operations casts the result to IBillingService, which this class also
        /// implements.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Both delegates are forwarded unchanged, so the proxy's behaviour is decided entirely
            // by what the caller passes here.
            return new IBillingServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores the delegates without any checks. Their behaviour is first exercised when a
        /// billing method runs, not at construction.
        /// </summary>
        public IBillingServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Query operation that sends only the options argument and expects the reply as an
        /// ExchangeCollection.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetActs(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // The first string equals the contract method name. The second is the request action
            // URI: a shared base followed by that name. The third is the reply URI, made by adding
            // "Response": for GetActs it ends in /IBillingService/GetActs and
            // /IBillingService/GetActsResponse. When an operation is renamed, all three must be
            // edited together, because they are literals and are not taken from the method. The
            // last argument is null for every reference or void return in this class and false for
            // the two Boolean returns, matching each return type's default value.
            ActionInfo actionInfo = new ActionInfo("GetActs", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/GetActs", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/GetActsResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
                
            // A reference-type cast. A null result passes through as null, while an object of any
            // other type throws InvalidCastException here, inside the proxy, before the caller
            // sees it.
            return (ExchangeCollection)_workFunc(actionInfo);
        }
        /// <summary>
        /// Sends the act reference, the new quantity and the view options. The HiXClassIdAttribute
        /// on actId stays on this signature only: the ActionParameterInfo built below receives just
        /// the name, the declared type and the value.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus> UpdateAct([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AMBULANT_VERRICHT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference actId, int quantity, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Each parameter entry carries an explicit typeof next to the value. If actId or
            // options is null, that typeof is the only type information in the request. quantity
            // is boxed into an object, while its entry still records System.Int32.
            ActionInfo actionInfo = new ActionInfo("UpdateAct", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/UpdateAct", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/UpdateActResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("actId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), actId),
                    new ActionParameterInfo("quantity", typeof(System.Int32), quantity),
                    new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>), null);
                
            // The reply must be an ExchangeObjectWithStatus<PostObjectStatus> or null; any other
            // object makes this cast throw.
            return (ExchangeObjectWithStatus<PostObjectStatus>)_workFunc(actionInfo);
        }
        /// <summary>
        /// Void form of the delete operation. The ActionInfo declares typeof(void) as its return
        /// type, and the method gives no result back to its caller.
        /// </summary>
        public void DeleteAct([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AMBULANT_VERRICHT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference actId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // The entries list actId and then options, the same order as the C# parameters. Every
            // method in this class keeps its entries in signature order.
            ActionInfo actionInfo = new ActionInfo("DeleteAct", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/DeleteAct", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/DeleteActResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("actId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), actId),
                    new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(void), null);
                
            // The value returned by _workFunc is dropped. An exception thrown by _workFunc still
            // propagates to the caller, and that is the only way a failure becomes visible from
            // this method.
            _workFunc(actionInfo);
        }
        /// <summary>
        /// Takes the same two arguments as DeleteAct but is sent under its own operation name and
        /// action URIs. It returns the status-bearing reply instead of discarding it.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus> DeleteActWithResult([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AMBULANT_VERRICHT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference actId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Only the operation name, the two URIs and the declared return type differ from the
            // DeleteAct request. The parameter entries are identical.
            ActionInfo actionInfo = new ActionInfo("DeleteActWithResult", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/DeleteActWithResult", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/DeleteActWithResultResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("actId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), actId),
                    new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>), null);
                
            // The same cast as UpdateAct, so a caller can read the status object after the delete.
            return (ExchangeObjectWithStatus<PostObjectStatus>)_workFunc(actionInfo);
        }
        /// <summary>
        /// Base form of adding an act, with six arguments: templateItemId, quantity, actDate,
        /// applicantId, executorId, options. The AddActFor variants below keep the first five, then
        /// insert fallbackLocationId and one context reference before options.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus> AddAct([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AMBULANT_VERRSITM")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateItemId, int quantity, System.DateTime actDate, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference applicantId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference executorId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // actDate is a DateTime value and is boxed into its entry unchanged. This proxy does
            // not alter its Kind or its time part.
            ActionInfo actionInfo = new ActionInfo("AddAct", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddAct", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("templateItemId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateItemId),
                    new ActionParameterInfo("quantity", typeof(System.Int32), quantity),
                    new ActionParameterInfo("actDate", typeof(System.DateTime), actDate),
                    new ActionParameterInfo("applicantId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), applicantId),
                    new ActionParameterInfo("executorId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), executorId),
                    new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>), null);
                
            // Returns the status-bearing reply; a null reply is returned as null.
            return (ExchangeObjectWithStatus<PostObjectStatus>)_workFunc(actionInfo);
        }
        /// <summary>
        /// Extends AddAct with fallbackLocationId and admittancePeriodId, both placed before
        /// options, for eight parameter entries in total.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus> AddActForAdmittancePeriod([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AMBULANT_VERRSITM")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateItemId, int quantity, System.DateTime actDate, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference applicantId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference executorId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCCODE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference fallbackLocationId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("OPNAME_OPNMUT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference admittancePeriodId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Apart from the name and URIs, this request differs from AddAct only in the two extra
            // entries at positions six and seven.
            ActionInfo actionInfo = new ActionInfo("AddActForAdmittancePeriod", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForAdmittancePeriod", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForAdmittancePeriodResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("templateItemId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateItemId),
                    new ActionParameterInfo("quantity", typeof(System.Int32), quantity),
                    new ActionParameterInfo("actDate", typeof(System.DateTime), actDate),
                    new ActionParameterInfo("applicantId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), applicantId),
                    new ActionParameterInfo("executorId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), executorId),
                    new ActionParameterInfo("fallbackLocationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), fallbackLocationId),
                    new ActionParameterInfo("admittancePeriodId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), admittancePeriodId),
                    new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>), null);
                
            // Uses the same result cast as AddAct, so callers of either method handle the reply
            // the same way.
            return (ExchangeObjectWithStatus<PostObjectStatus>)_workFunc(actionInfo);
        }
        /// <summary>
        /// Same shape as AddActForAdmittancePeriod, except that the seventh argument is
        /// appointmentSlotId.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus> AddActForAppointment([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AMBULANT_VERRSITM")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateItemId, int quantity, System.DateTime actDate, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference applicantId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference executorId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCCODE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference fallbackLocationId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AFSPRAAKSLOT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference appointmentSlotId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Because the parameter types match the admittance-period variant position for
            // position, only the operation name, the URIs and the seventh entry's name tell these
            // two requests apart.
            ActionInfo actionInfo = new ActionInfo("AddActForAppointment", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForAppointment", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForAppointmentResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("templateItemId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateItemId),
                    new ActionParameterInfo("quantity", typeof(System.Int32), quantity),
                    new ActionParameterInfo("actDate", typeof(System.DateTime), actDate),
                    new ActionParameterInfo("applicantId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), applicantId),
                    new ActionParameterInfo("executorId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), executorId),
                    new ActionParameterInfo("fallbackLocationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), fallbackLocationId),
                    new ActionParameterInfo("appointmentSlotId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), appointmentSlotId),
                    new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>), null);
                
            // The reply type is the same for every AddActFor variant.
            return (ExchangeObjectWithStatus<PostObjectStatus>)_workFunc(actionInfo);
        }
        /// <summary>
        /// Same eight-argument shape, with surgeryScheduleId as the context reference in seventh
        /// place.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus> AddActForSurgerySchedule([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AMBULANT_VERRSITM")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateItemId, int quantity, System.DateTime actDate, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference applicantId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference executorId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCCODE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference fallbackLocationId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("OK_OKINFO")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference surgeryScheduleId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // The seventh entry is named surgeryScheduleId. Entry names are string literals, so
            // they must be updated by hand if the C# parameter is renamed.
            ActionInfo actionInfo = new ActionInfo("AddActForSurgerySchedule", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForSurgerySchedule", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForSurgeryScheduleResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("templateItemId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateItemId),
                    new ActionParameterInfo("quantity", typeof(System.Int32), quantity),
                    new ActionParameterInfo("actDate", typeof(System.DateTime), actDate),
                    new ActionParameterInfo("applicantId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), applicantId),
                    new ActionParameterInfo("executorId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), executorId),
                    new ActionParameterInfo("fallbackLocationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), fallbackLocationId),
                    new ActionParameterInfo("surgeryScheduleId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), surgeryScheduleId),
                    new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>), null);
                
            // Uses the same status-reply cast as the other add operations.
            return (ExchangeObjectWithStatus<PostObjectStatus>)_workFunc(actionInfo);
        }
        /// <summary>
        /// Query that returns a single ExchangeObject rather than a collection. Like GetActs, it
        /// sends only the ServiceQueryOptions.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetPhysicianFromCurrentAdmittance(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // A single parameter entry. The declared return type is ExchangeObject, not
            // ExchangeCollection, which is what separates this request's reply shape from GetActs.
            ActionInfo actionInfo = new ActionInfo("GetPhysicianFromCurrentAdmittance", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/GetPhysicianFromCurrentAdmittance", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/GetPhysicianFromCurrentAdmittanceResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
                
            // Casts to ExchangeObject; a null result passes through as null.
            return (ExchangeObject)_workFunc(actionInfo);
        }
        /// <summary>
        /// Same eight-argument shape as the other context variants, with emergencyRegistrationId as
        /// the seventh argument.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus> AddActForEmergencyRegistration([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AMBULANT_VERRSITM")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateItemId, int quantity, System.DateTime actDate, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference applicantId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference executorId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCCODE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference fallbackLocationId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("SEH_SEHREG")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference emergencyRegistrationId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // As in the other variants, fallbackLocationId comes before the context reference and
            // options comes last.
            ActionInfo actionInfo = new ActionInfo("AddActForEmergencyRegistration", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForEmergencyRegistration", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForEmergencyRegistrationResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("templateItemId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateItemId),
                    new ActionParameterInfo("quantity", typeof(System.Int32), quantity),
                    new ActionParameterInfo("actDate", typeof(System.DateTime), actDate),
                    new ActionParameterInfo("applicantId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), applicantId),
                    new ActionParameterInfo("executorId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), executorId),
                    new ActionParameterInfo("fallbackLocationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), fallbackLocationId),
                    new ActionParameterInfo("emergencyRegistrationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), emergencyRegistrationId),
                    new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>), null);
                
            // Same status-reply cast as the other AddActFor methods.
            return (ExchangeObjectWithStatus<PostObjectStatus>)_workFunc(actionInfo);
        }
        /// <summary>
        /// Uses a different order from the AddActFor family: programPartId comes first, and no
        /// applicant, executor or fallback location is sent. There are five entries in total:
        /// programPartId, templateItemId, quantity, actDate, options.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus> AddActForCrossDisciplinaryCare([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("XDC_PROGRAMPART")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference programPartId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AMBULANT_VERRSITM")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateItemId, int quantity, System.DateTime actDate, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Because the ordering differs from AddAct, code that builds or reads these requests
            // by position cannot treat the two operations the same way.
            ActionInfo actionInfo = new ActionInfo("AddActForCrossDisciplinaryCare", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForCrossDisciplinaryCare", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForCrossDisciplinaryCareResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("programPartId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), programPartId),
                    new ActionParameterInfo("templateItemId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateItemId),
                    new ActionParameterInfo("quantity", typeof(System.Int32), quantity),
                    new ActionParameterInfo("actDate", typeof(System.DateTime), actDate),
                    new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>), null);
                
            // Returns the same status-bearing reply type as the other add operations.
            return (ExchangeObjectWithStatus<PostObjectStatus>)_workFunc(actionInfo);
        }
        /// <summary>
        /// Inserts practitionerId between templateItemId and quantity, and names its date
        /// consultDateTime instead of actDate. Request entries take these names from the literals
        /// below, not from the signature.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus> AddActivityForCrossDisciplinaryCareWithPractitioner([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("XDC_PROGRAMPART")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference programPartId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AMBULANT_VERRSITM")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateItemId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference practitionerId, int quantity, System.DateTime consultDateTime, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Six entries in signature order: programPartId, templateItemId, practitionerId,
            // quantity, consultDateTime, options.
            ActionInfo actionInfo = new ActionInfo("AddActivityForCrossDisciplinaryCareWithPractitioner", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActivityForCrossDisciplinaryCareWithPractitioner", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActivityForCrossDisciplinaryCareWithPractitionerResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("programPartId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), programPartId),
                    new ActionParameterInfo("templateItemId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateItemId),
                    new ActionParameterInfo("practitionerId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), practitionerId),
                    new ActionParameterInfo("quantity", typeof(System.Int32), quantity),
                    new ActionParameterInfo("consultDateTime", typeof(System.DateTime), consultDateTime),
                    new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>), null);
                
            // Same status-reply cast as AddActForCrossDisciplinaryCare.
            return (ExchangeObjectWithStatus<PostObjectStatus>)_workFunc(actionInfo);
        }
        /// <summary>
        /// Check counterpart of AddActForCrossDisciplinaryCare. It takes the same first four
        /// arguments but no view options, and returns a bool.
        /// </summary>
        public bool CanAddActForCrossDisciplinaryCare([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("XDC_PROGRAMPART")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference programPartId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AMBULANT_VERRSITM")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateItemId, int quantity, System.DateTime actDate)
        {
            // With no options argument, the entry list ends at actDate. The Boolean return type is
            // paired with false as the final ActionInfo argument.
            ActionInfo actionInfo = new ActionInfo("CanAddActForCrossDisciplinaryCare", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/CanAddActForCrossDisciplinaryCare", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/CanAddActForCrossDisciplinaryCareResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("programPartId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), programPartId),
                    new ActionParameterInfo("templateItemId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateItemId),
                    new ActionParameterInfo("quantity", typeof(System.Int32), quantity),
                    new ActionParameterInfo("actDate", typeof(System.DateTime), actDate),
                },
                typeof(System.Boolean), false);
                
            // An unboxing cast, not a reference cast. The result must be a boxed bool: a null
            // result throws NullReferenceException and a value of any other type throws
            // InvalidCastException. This differs from the reference-type methods, where null
            // passes through.
            return (Boolean)_workFunc(actionInfo);
        }
        /// <summary>
        /// Check counterpart of AddActivityForCrossDisciplinaryCareWithPractitioner. It takes the
        /// same five leading arguments in the same order, sends no options, and returns a bool.
        /// </summary>
        public bool CanAddActivityForCrossDisciplinaryCareWithPractitioner([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("XDC_PROGRAMPART")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference programPartId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AMBULANT_VERRSITM")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateItemId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference practitionerId, int quantity, System.DateTime consultDateTime)
        {
            // The entry names and order match the add method exactly, minus options. Only the
            // operation name, URIs and return type separate the check request from the add
            // request.
            ActionInfo actionInfo = new ActionInfo("CanAddActivityForCrossDisciplinaryCareWithPractitioner", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/CanAddActivityForCrossDisciplinaryCareWithPractitioner", 
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/CanAddActivityForCrossDisciplinaryCareWithPractitionerResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("programPartId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), programPartId),
                    new ActionParameterInfo("templateItemId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateItemId),
                    new ActionParameterInfo("practitionerId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), practitionerId),
                    new ActionParameterInfo("quantity", typeof(System.Int32), quantity),
                    new ActionParameterInfo("consultDateTime", typeof(System.DateTime), consultDateTime),
                },
                typeof(System.Boolean), false);
                
            // The same unboxing rules apply as in CanAddActForCrossDisciplinaryCare: the delegate
            // must return a boxed bool, or this line throws.
            return (Boolean)_workFunc(actionInfo);
        }
    }
}
