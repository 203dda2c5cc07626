/*
 * Forwards the nursing-report async contract to an injected asynchronous work delegate, building
 * one ActionInfo per call. Three grouped-report queries differ only in how they narrow the data.
 * The first takes a start and end date with an optional care-instance type and a search term, the
 * second a date range tied to one problem registration, and the third a single point in time with
 * an optional care-instance type. The remaining methods send either an indicator registration, a
 * time and a measurement, or an optional view and care-instance type. Every method awaits the
 * delegate without resuming on the caller's context and casts the result to ExchangeCollection or
 * ExchangeObject, passing a null result through unchanged.
 */
using System;
using System.CodeDom.Compiler;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

using ZenreNor.PlatformServices.Nursing.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class INursingReportServiceAsyncProxy : INursingReportServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Each of the five methods awaits this delegate exactly once per call and does nothing
        /// with its result except the cast.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Gives out NewProxy as a delegate, so whoever builds proxies can create an instance from
        /// just the two work functions.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new INursingReportServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        public INursingReportServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        public async Task<ExchangeCollection> GetGroupedNursingReportsForPatientAsync(DateTime startDate, DateTime endDate, [HiXParameter(AllowNull = true), HiXClassId(ClassId = "CONSULT_CAREINSTANCE")] HiXObjectReference careInstanceType, string searchTerm, ServiceQueryOptions options)
        {
            // Parameter entries run startDate, endDate, careInstanceType, searchTerm, options,
            // matching the signature. careInstanceType may be null per its AllowNull attribute,
            // while searchTerm carries no such attribute. Nothing here checks that startDate
            // precedes endDate; both are forwarded as given.
            ActionInfo actionInfo = new ActionInfo("GetGroupedNursingReportsForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingReportService/GetGroupedNursingReportsForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingReportService/GetGroupedNursingReportsForPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("careInstanceType", typeof(HiXObjectReference), careInstanceType), new ActionParameterInfo("searchTerm", typeof(string), searchTerm), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetGroupedNursingReportsForPatientForProblemRegistrationAsync(DateTime startDate, DateTime endDate, [HiXClassId(ClassId = "VPK_PROBREG")] HiXObjectReference problemRegistration, ServiceQueryOptions options)
        {
            // Unlike the previous query, this one replaces the care-instance type and search term
            // with a problemRegistration reference, which has no AllowNull attribute.
            ActionInfo actionInfo = new ActionInfo("GetGroupedNursingReportsForPatientForProblemRegistrationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingReportService/GetGroupedNursingReportsForPatientForProblemRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingReportService/GetGroupedNursingReportsForPatientForProblemRegistrationResponse", new ActionParameterInfo[] { new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("problemRegistration", typeof(HiXObjectReference), problemRegistration), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetGroupedNursingReportsForPatientForShiftAsync(DateTime dateTime, [HiXParameter(AllowNull = true), HiXClassId(ClassId = "CONSULT_CAREINSTANCE")] HiXObjectReference careInstanceType, ServiceQueryOptions options)
        {
            // A single dateTime replaces the start and end dates, and careInstanceType may again
            // be null.
            ActionInfo actionInfo = new ActionInfo("GetGroupedNursingReportsForPatientForShiftAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingReportService/GetGroupedNursingReportsForPatientForShift", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingReportService/GetGroupedNursingReportsForPatientForShiftResponse", new ActionParameterInfo[] { new ActionParameterInfo("dateTime", typeof(DateTime), dateTime), new ActionParameterInfo("careInstanceType", typeof(HiXObjectReference), careInstanceType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeObject> AddIndicatorScoreAsync([HiXClassId(ClassId = "VPK_INDICATREG")] HiXObjectReference indicatorRegistration, DateTime dateTime, [HiXClassId(ClassId = "METINGEN_METINGEND")] HiXObjectReference measurement, ServiceViewOptions options)
        {
            // The two HiXObjectReference entries share a declared type, so only their names and
            // positions distinguish the indicator registration from the measurement. This call
            // uses ServiceViewOptions and returns a single ExchangeObject.
            ActionInfo actionInfo = new ActionInfo("AddIndicatorScoreAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingReportService/AddIndicatorScore", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingReportService/AddIndicatorScoreResponse", new ActionParameterInfo[] { new ActionParameterInfo("indicatorRegistration", typeof(HiXObjectReference), indicatorRegistration), new ActionParameterInfo("dateTime", typeof(DateTime), dateTime), new ActionParameterInfo("measurement", typeof(HiXObjectReference), measurement), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetProblemRegistrationsForPatientAsync([HiXParameter(AllowNull = true), HiXClassId(ClassId = "VPK_CPVIEW")] HiXObjectReference view, [HiXParameter(AllowNull = true), HiXClassId(ClassId = "CONSULT_CAREINSTANCE")] HiXObjectReference careInstanceType, ServiceQueryOptions options)
        {
            // Both view and careInstanceType accept null, so a call with neither still builds a
            // three-entry parameter array holding two null values.
            ActionInfo actionInfo = new ActionInfo("GetProblemRegistrationsForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingReportService/GetProblemRegistrationsForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingReportService/GetProblemRegistrationsForPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("view", typeof(HiXObjectReference), view), new ActionParameterInfo("careInstanceType", typeof(HiXObjectReference), careInstanceType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // A null collection from the work delegate is returned as null, not as an empty
            // collection.
            return (ExchangeCollection)await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
