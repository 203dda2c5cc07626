using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using ZenreNor.PlatformServices.Billing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    #region Service Proxies

    #region IBillingServiceAsyncProxy

    #region Proxy

    public sealed class IBillingServiceAsyncProxy : IBillingServiceAsync, IServiceProxy
    {
        #region Static methods

        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return (CreateServiceProxyDelegate)NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IBillingServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        #endregion

        #region Constructor

        public IBillingServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        #endregion

        #region Actions
        
        public async Task<ExchangeCollection> GetActsAsync(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetActsAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/GetActs",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/GetActsResponse",
                new ActionParameterInfo[] {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection), null);

            return (ExchangeCollection) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
        
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateActAsync([HiXClassId("AMBULANT_VERRICHT")] HiXObjectReference actId, int quantity, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("UpdateActAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/UpdateAct",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/UpdateActResponse",
                new ActionParameterInfo[] {
                    new ActionParameterInfo("actId", typeof(HiXObjectReference), actId),
                    new ActionParameterInfo("quantity", typeof(int), quantity),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

            return (ExchangeObjectWithStatus<PostObjectStatus>) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
        
        public async Task DeleteActAsync([HiXClassId("AMBULANT_VERRICHT")] HiXObjectReference actId, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("DeleteActAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/DeleteAct",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/DeleteActResponse",
                new ActionParameterInfo[] {
                    new ActionParameterInfo("actId", typeof(HiXObjectReference), actId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(void), null);

            await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> DeleteActWithResultAsync([HiXClassId("AMBULANT_VERRICHT")] HiXObjectReference actId, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("DeleteActWithResultAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/DeleteActWithResult",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/DeleteActWithResultResponse",
                new ActionParameterInfo[] {
                    new ActionParameterInfo("actId", typeof(HiXObjectReference), actId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

            return (ExchangeObjectWithStatus<PostObjectStatus>) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
        
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> AddActAsync([HiXClassId("AMBULANT_VERRSITM")] HiXObjectReference templateItemId, int quantity, System.DateTime actDate, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference applicantId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference executorId, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("AddActAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddAct",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActResponse",
                new ActionParameterInfo[] {
                    new ActionParameterInfo("templateItemId", typeof(HiXObjectReference), templateItemId),
                    new ActionParameterInfo("quantity", typeof(int), quantity),
                    new ActionParameterInfo("actDate", typeof(System.DateTime), actDate),
                    new ActionParameterInfo("applicantId", typeof(HiXObjectReference), applicantId),
                    new ActionParameterInfo("executorId", typeof(HiXObjectReference), executorId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

            return (ExchangeObjectWithStatus<PostObjectStatus>) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
        
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> AddActForAdmittancePeriodAsync([HiXClassId("AMBULANT_VERRSITM")] HiXObjectReference templateItemId, int quantity, System.DateTime actDate, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference applicantId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference executorId, [HiXClassId("CSZISLIB_LOCCODE")] HiXObjectReference fallbackLocationId, [HiXClassId("OPNAME_OPNMUT")] HiXObjectReference admittancePeriodId, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("AddActForAdmittancePeriodAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForAdmittancePeriod",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForAdmittancePeriodResponse",
                new ActionParameterInfo[] {
                    new ActionParameterInfo("templateItemId", typeof(HiXObjectReference), templateItemId),
                    new ActionParameterInfo("quantity", typeof(int), quantity),
                    new ActionParameterInfo("actDate", typeof(System.DateTime), actDate),
                    new ActionParameterInfo("applicantId", typeof(HiXObjectReference), applicantId),
                    new ActionParameterInfo("executorId", typeof(HiXObjectReference), executorId),
                    new ActionParameterInfo("fallbackLocationId", typeof(HiXObjectReference), fallbackLocationId),
                    new ActionParameterInfo("admittancePeriodId", typeof(HiXObjectReference), admittancePeriodId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

            return (ExchangeObjectWithStatus<PostObjectStatus>) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
        
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> AddActForAppointmentAsync([HiXClassId("AMBULANT_VERRSITM")] HiXObjectReference templateItemId, int quantity, System.DateTime actDate, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference applicantId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference executorId, [HiXClassId("CSZISLIB_LOCCODE")] HiXObjectReference fallbackLocationId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference appointmentSlotId, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("AddActForAppointmentAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForAppointment",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForAppointmentResponse",
                new ActionParameterInfo[] {
                    new ActionParameterInfo("templateItemId", typeof(HiXObjectReference), templateItemId),
                    new ActionParameterInfo("quantity", typeof(int), quantity),
                    new ActionParameterInfo("actDate", typeof(System.DateTime), actDate),
                    new ActionParameterInfo("applicantId", typeof(HiXObjectReference), applicantId),
                    new ActionParameterInfo("executorId", typeof(HiXObjectReference), executorId),
                    new ActionParameterInfo("fallbackLocationId", typeof(HiXObjectReference), fallbackLocationId),
                    new ActionParameterInfo("appointmentSlotId", typeof(HiXObjectReference), appointmentSlotId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

            return (ExchangeObjectWithStatus<PostObjectStatus>) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
        
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> AddActForSurgeryScheduleAsync([HiXClassId("AMBULANT_VERRSITM")] HiXObjectReference templateItemId, int quantity, System.DateTime actDate, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference applicantId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference executorId, [HiXClassId("CSZISLIB_LOCCODE")] HiXObjectReference fallbackLocationId, [HiXClassId("OK_OKINFO")] HiXObjectReference surgeryScheduleId, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("AddActForSurgeryScheduleAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForSurgerySchedule",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForSurgeryScheduleResponse",
                new ActionParameterInfo[] {
                    new ActionParameterInfo("templateItemId", typeof(HiXObjectReference), templateItemId),
                    new ActionParameterInfo("quantity", typeof(int), quantity),
                    new ActionParameterInfo("actDate", typeof(System.DateTime), actDate),
                    new ActionParameterInfo("applicantId", typeof(HiXObjectReference), applicantId),
                    new ActionParameterInfo("executorId", typeof(HiXObjectReference), executorId),
                    new ActionParameterInfo("fallbackLocationId", typeof(HiXObjectReference), fallbackLocationId),
                    new ActionParameterInfo("surgeryScheduleId", typeof(HiXObjectReference), surgeryScheduleId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

            return (ExchangeObjectWithStatus<PostObjectStatus>) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
        
        public async Task<ExchangeObject> GetPhysicianFromCurrentAdmittanceAsync(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetPhysicianFromCurrentAdmittanceAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/GetPhysicianFromCurrentAdmittance",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/GetPhysicianFromCurrentAdmittanceResponse",
                new ActionParameterInfo[] {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeObject), null);

            return (ExchangeObject) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
        
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> AddActForEmergencyRegistrationAsync([HiXClassId("AMBULANT_VERRSITM")] HiXObjectReference templateItemId, int quantity, System.DateTime actDate, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference applicantId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference executorId, [HiXClassId("CSZISLIB_LOCCODE")] HiXObjectReference fallbackLocationId, [HiXClassId("SEH_SEHREG")] HiXObjectReference emergencyRegistrationId, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("AddActForEmergencyRegistrationAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForEmergencyRegistration",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForEmergencyRegistrationResponse",
                new ActionParameterInfo[] {
                    new ActionParameterInfo("templateItemId", typeof(HiXObjectReference), templateItemId),
                    new ActionParameterInfo("quantity", typeof(int), quantity),
                    new ActionParameterInfo("actDate", typeof(System.DateTime), actDate),
                    new ActionParameterInfo("applicantId", typeof(HiXObjectReference), applicantId),
                    new ActionParameterInfo("executorId", typeof(HiXObjectReference), executorId),
                    new ActionParameterInfo("fallbackLocationId", typeof(HiXObjectReference), fallbackLocationId),
                    new ActionParameterInfo("emergencyRegistrationId", typeof(HiXObjectReference), emergencyRegistrationId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

            return (ExchangeObjectWithStatus<PostObjectStatus>) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
        
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> AddActForCrossDisciplinaryCareAsync([HiXClassId("XDC_PROGRAMPART")] HiXObjectReference programPartId, [HiXClassId("AMBULANT_VERRSITM")] HiXObjectReference templateItemId, int quantity, System.DateTime actDate, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("AddActForCrossDisciplinaryCareAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForCrossDisciplinaryCare",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActForCrossDisciplinaryCareResponse",
                new ActionParameterInfo[] {
                    new ActionParameterInfo("programPartId", typeof(HiXObjectReference), programPartId),
                    new ActionParameterInfo("templateItemId", typeof(HiXObjectReference), templateItemId),
                    new ActionParameterInfo("quantity", typeof(int), quantity),
                    new ActionParameterInfo("actDate", typeof(System.DateTime), actDate),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

            return (ExchangeObjectWithStatus<PostObjectStatus>) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
        
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> AddActivityForCrossDisciplinaryCareWithPractitionerAsync([HiXClassId("XDC_PROGRAMPART")] HiXObjectReference programPartId, [HiXClassId("AMBULANT_VERRSITM")] HiXObjectReference templateItemId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference practitionerId, int quantity, System.DateTime consultDateTime, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("AddActivityForCrossDisciplinaryCareWithPractitionerAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActivityForCrossDisciplinaryCareWithPractitioner",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/AddActivityForCrossDisciplinaryCareWithPractitionerResponse",
                new ActionParameterInfo[] {
                    new ActionParameterInfo("programPartId", typeof(HiXObjectReference), programPartId),
                    new ActionParameterInfo("templateItemId", typeof(HiXObjectReference), templateItemId),
                    new ActionParameterInfo("practitionerId", typeof(HiXObjectReference), practitionerId),
                    new ActionParameterInfo("quantity", typeof(int), quantity),
                    new ActionParameterInfo("consultDateTime", typeof(System.DateTime), consultDateTime),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

            return (ExchangeObjectWithStatus<PostObjectStatus>) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
        
        public async Task<bool> CanAddActForCrossDisciplinaryCareAsync([HiXClassId("XDC_PROGRAMPART")] HiXObjectReference programPartId, [HiXClassId("AMBULANT_VERRSITM")] HiXObjectReference templateItemId, int quantity, System.DateTime actDate)
        {
            ActionInfo actionInfo = new ActionInfo("CanAddActForCrossDisciplinaryCareAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/CanAddActForCrossDisciplinaryCare",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/CanAddActForCrossDisciplinaryCareResponse",
                new ActionParameterInfo[] {
                    new ActionParameterInfo("programPartId", typeof(HiXObjectReference), programPartId),
                    new ActionParameterInfo("templateItemId", typeof(HiXObjectReference), templateItemId),
                    new ActionParameterInfo("quantity", typeof(int), quantity),
                    new ActionParameterInfo("actDate", typeof(System.DateTime), actDate)
                },
                typeof(bool), false);

            return (bool) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
        
        public async Task<bool> CanAddActivityForCrossDisciplinaryCareWithPractitionerAsync([HiXClassId("XDC_PROGRAMPART")] HiXObjectReference programPartId, [HiXClassId("AMBULANT_VERRSITM")] HiXObjectReference templateItemId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference practitionerId, int quantity, System.DateTime consultDateTime)
        {
            ActionInfo actionInfo = new ActionInfo("CanAddActivityForCrossDisciplinaryCareWithPractitionerAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/CanAddActivityForCrossDisciplinaryCareWithPractitioner",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingService/CanAddActivityForCrossDisciplinaryCareWithPractitionerResponse",
                new ActionParameterInfo[] {
                    new ActionParameterInfo("programPartId", typeof(HiXObjectReference), programPartId),
                    new ActionParameterInfo("templateItemId", typeof(HiXObjectReference), templateItemId),
                    new ActionParameterInfo("practitionerId", typeof(HiXObjectReference), practitionerId),
                    new ActionParameterInfo("quantity", typeof(int), quantity),
                    new ActionParameterInfo("consultDateTime", typeof(System.DateTime), consultDateTime)
                },
                typeof(bool), false);

            return (bool) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        #endregion
    }

    #endregion

    #endregion

    #endregion
}
