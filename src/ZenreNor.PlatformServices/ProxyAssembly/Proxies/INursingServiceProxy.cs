/*
 * Implements the nursing service contract as a proxy that performs no work itself: each contract
 * method packs its call into an ActionInfo and hands it to a work function supplied at
 * construction. The ActionInfo carries the operation name, a request action URI, a response action
 * URI, the named and typed arguments, the declared return type and that type's default value. The
 * result of the work function is cast to the method's return type and returned. Instances are
 * built through the constructor or through the static NewProxy factory, which NewProxyDelegate
 * exposes as a creation delegate. The only state is the two readonly delegates set in the
 * constructor, so one instance holds no per-call data between calls.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Sealed proxy for the nursing contract that also satisfies IServiceProxy, so one object can
    /// be handed out both as the typed service and as a generic proxy. Every contract method below
    /// has the same shape: build the ActionInfo, call _workFunc once, then cast the result.
    /// </summary>
    public sealed class INursingServiceProxy : INursingService, IServiceProxy
    {
        /// <summary>
        /// Synchronous work function that receives each ActionInfo and returns the raw result as
        /// object. Whatever it returns must match the declared return type in the ActionInfo, or
        /// the cast in the calling method throws InvalidCastException. For the bool and DateTime
        /// methods a null result cannot be unboxed and throws NullReferenceException instead.
        /// </summary>
        private readonly System.Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous counterpart of the work function, with the same ActionInfo input but a Task
        /// of object as output. It is assigned once in the constructor and never reassigned.
        /// </summary>
        private readonly System.Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the static NewProxy method group converted to CreateServiceProxyDelegate. This
        /// conversion compiles only while NewProxy's signature (two work functions in,
        /// IServiceProxy out) stays compatible with that delegate type, so changing either
        /// signature breaks this line.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Factory that builds a proxy and returns it typed as IServiceProxy, so code holding only
        /// the creation delegate can construct instances without referring to this class.
        /// </summary>
        public static IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new INursingServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Initializes the proxy class
        /// </summary>
        public INursingServiceProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, Task<object>> workAsyncFunc)
        {
        	// No null check is made on either argument. A null workFunc is not detected here; it
        	// surfaces as a NullReferenceException on the first contract call.
        	_workFunc = workFunc;
        	_workAsyncFunc = workAsyncFunc;
        }

        public ExchangeCollection GetNursingDiagnosesForPatient(System.DateTime startDate, System.DateTime endDate, [HiXClassId("VPK_CPVIEW")] HiXCollectionReference desiredViews, ServiceQueryOptions options)
        {
            // The request URI is the contract namespace plus the operation name, and the response
            // URI appends "Response". For this call they end in "GetNursingDiagnosesForPatient"
            // and "GetNursingDiagnosesForPatientResponse". The parameter array lists arguments in
            // declaration order, each recording its name, declared type and value. The HiXClassId
            // attribute on desiredViews stays on the method signature; the ActionParameterInfo
            // itself does not carry it.
            var actionInfo = new ActionInfo(
                "GetNursingDiagnosesForPatient",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetNursingDiagnosesForPatient",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetNursingDiagnosesForPatientResponse",
                new[] { new ActionParameterInfo("startDate", typeof(System.DateTime), startDate), new ActionParameterInfo("endDate", typeof(System.DateTime), endDate), new ActionParameterInfo("desiredViews", typeof(HiXCollectionReference), desiredViews), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                default(ExchangeCollection)
            );
            // The work function's object result is cast back to ExchangeCollection. A null result
            // passes through as null, while a result of another type throws InvalidCastException.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetMyAllowedNursingViews(ServiceQueryOptions options)
        {
            // Only the query options travel with this call. The operation name and both action
            // URIs must match the contract's operation name exactly, because they are written out
            // as literal strings and not derived from the method.
            var actionInfo = new ActionInfo(
                "GetMyAllowedNursingViews",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetMyAllowedNursingViews",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetMyAllowedNursingViewsResponse",
                new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                default(ExchangeCollection)
            );
            // The cast works as in the other collection-returning calls: null stays null, and a
            // result of another type throws.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetNursingActivitiesForPatient([HiXClassId("VPK_CAVIEW")] HiXObjectReference selectedViewId, System.DateTime startDateTime, System.DateTime endDateTime, ServiceQueryOptions options)
        {
            // Unlike the diagnosis queries, this call names a single view by object reference and
            // takes a start and end date-time. The parameter names recorded here (selectedViewId,
            // startDateTime, endDateTime, options) are the names the work function sees, so
            // renaming a method parameter without updating its string changes what is sent.
            var actionInfo = new ActionInfo(
                "GetNursingActivitiesForPatient",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetNursingActivitiesForPatient",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetNursingActivitiesForPatientResponse",
                new[] { new ActionParameterInfo("selectedViewId", typeof(HiXObjectReference), selectedViewId), new ActionParameterInfo("startDateTime", typeof(System.DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(System.DateTime), endDateTime), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                default(ExchangeCollection)
            );
            // The result of the work function is returned as ExchangeCollection without any
            // further checks.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetMyNursingActivityViews(ServiceQueryOptions options)
        {
            // A parameterless-style query in which options is the only argument, recorded as a
            // one-element array.
            var actionInfo = new ActionInfo(
                "GetMyNursingActivityViews",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetMyNursingActivityViews",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetMyNursingActivityViewsResponse",
                new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                default(ExchangeCollection)
            );
            // Cast to ExchangeCollection as in the other query methods.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeObject GetNursingActivityView([HiXClassId("VPK_CAVIEW")] HiXObjectReference selectedViewId, System.DateTime dateTime, ServiceViewOptions options)
        {
            // Returns a single ExchangeObject, so the declared return type and default passed to
            // ActionInfo are ExchangeObject rather than ExchangeCollection. The options are
            // ServiceViewOptions, the view-style options used by the single-object calls, not
            // ServiceQueryOptions.
            var actionInfo = new ActionInfo(
                "GetNursingActivityView",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetNursingActivityView",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetNursingActivityViewResponse",
                new[] { new ActionParameterInfo("selectedViewId", typeof(HiXObjectReference), selectedViewId), new ActionParameterInfo("dateTime", typeof(System.DateTime), dateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                default(ExchangeObject)
            );
            // A null result is returned as null. A result of another type throws
            // InvalidCastException at this cast.
            return (ExchangeObject)_workFunc(actionInfo);
        }

        public ExchangeObject GetNursingActivity([HiXClassId("VPK_ACTIV")] HiXObjectReference activityId, ServiceViewOptions options)
        {
            // Takes an activity reference and view options, and records the two arguments in that
            // order.
            var actionInfo = new ActionInfo(
                "GetNursingActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetNursingActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetNursingActivityResponse",
                new[] { new ActionParameterInfo("activityId", typeof(HiXObjectReference), activityId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                default(ExchangeObject)
            );
            // Cast to ExchangeObject, with the same null and type rules as the other single-object
            // calls.
            return (ExchangeObject)_workFunc(actionInfo);
        }

        public bool CanAddActivity()
        {
            // With no arguments, an explicitly typed empty array is passed instead of null, so the
            // parameter list is never null. The default value recorded for bool is false.
            var actionInfo = new ActionInfo(
                "CanAddActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/CanAddActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/CanAddActivityResponse",
                new ActionParameterInfo[] { },
                typeof(bool),
                default(bool)
            );
            // This unboxes the result to bool. A null result throws NullReferenceException, and a
            // boxed value of another type throws InvalidCastException.
            return (bool)_workFunc(actionInfo);
        }

        public ExchangeObject AddTextOrderActivity([HiXClassId("VPK_CAVIEW")] HiXObjectReference selectedViewId, [HiXClassId("VPK_CAVIEWITEM")] HiXObjectReference viewItemId, string text, System.DateTime dateTime, ServiceViewOptions options)
        {
            // Five arguments are recorded in declaration order: view, view item, text, date-time
            // and options. The text string is passed as given, including null or empty.
            var actionInfo = new ActionInfo(
                "AddTextOrderActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/AddTextOrderActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/AddTextOrderActivityResponse",
                new[] { new ActionParameterInfo("selectedViewId", typeof(HiXObjectReference), selectedViewId), new ActionParameterInfo("viewItemId", typeof(HiXObjectReference), viewItemId), new ActionParameterInfo("text", typeof(string), text), new ActionParameterInfo("dateTime", typeof(System.DateTime), dateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                default(ExchangeObject)
            );
            // Cast to ExchangeObject, as in the other add operations.
            return (ExchangeObject)_workFunc(actionInfo);
        }

        public ExchangeObject AddNoteActivity([HiXClassId("VPK_CAVIEW")] HiXObjectReference selectedViewId, [HiXClassId("VPK_CAVIEWITEM")] HiXObjectReference viewItemId, string text, System.DateTime dateTime, ServiceViewOptions options)
        {
            // The argument layout is identical to AddTextOrderActivity; only the operation name
            // and the two action URIs differ. Copying one method to make another therefore needs
            // all three strings changed together.
            var actionInfo = new ActionInfo(
                "AddNoteActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/AddNoteActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/AddNoteActivityResponse",
                new[] { new ActionParameterInfo("selectedViewId", typeof(HiXObjectReference), selectedViewId), new ActionParameterInfo("viewItemId", typeof(HiXObjectReference), viewItemId), new ActionParameterInfo("text", typeof(string), text), new ActionParameterInfo("dateTime", typeof(System.DateTime), dateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                default(ExchangeObject)
            );
            // The result is returned as ExchangeObject after the cast.
            return (ExchangeObject)_workFunc(actionInfo);
        }

        public ExchangeCollection GetNursingDiagnosisCategories(System.DateTime startDate, System.DateTime endDate, [HiXClassId("VPK_CPVIEW")] HiXCollectionReference desiredViewIds, ServiceQueryOptions options)
        {
            // This has the same argument shape as GetNursingDiagnosesForPatient, but its
            // collection argument is recorded under the name desiredViewIds, not desiredViews.
            var actionInfo = new ActionInfo(
                "GetNursingDiagnosisCategories",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetNursingDiagnosisCategories",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetNursingDiagnosisCategoriesResponse",
                new[] { new ActionParameterInfo("startDate", typeof(System.DateTime), startDate), new ActionParameterInfo("endDate", typeof(System.DateTime), endDate), new ActionParameterInfo("desiredViewIds", typeof(HiXCollectionReference), desiredViewIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                default(ExchangeCollection)
            );
            // Cast to ExchangeCollection.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetNursingDiagnosisCategoriesForCareInstanceType(System.DateTime startDate, System.DateTime endDate, [HiXClassId("VPK_CPVIEW")] HiXCollectionReference desiredViewIds, [HiXClassId("CONSULT_CAREINSTANCE"), HiXParameter(AllowNull = true)] HiXObjectReference careInstanceTypeId, ServiceQueryOptions options)
        {
            // careInstanceTypeId carries HiXParameter(AllowNull = true). The proxy does not check
            // it and records it unchanged, so null is passed through to the work function as the
            // argument value.
            var actionInfo = new ActionInfo(
                "GetNursingDiagnosisCategoriesForCareInstanceType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetNursingDiagnosisCategoriesForCareInstanceType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetNursingDiagnosisCategoriesForCareInstanceTypeResponse",
                new[] { new ActionParameterInfo("startDate", typeof(System.DateTime), startDate), new ActionParameterInfo("endDate", typeof(System.DateTime), endDate), new ActionParameterInfo("desiredViewIds", typeof(HiXCollectionReference), desiredViewIds), new ActionParameterInfo("careInstanceTypeId", typeof(HiXObjectReference), careInstanceTypeId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                default(ExchangeCollection)
            );
            // Cast to ExchangeCollection.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public bool HasCareInstanceTypeFilteringEnabled()
        {
            // Another argument-free call that uses an empty parameter array and false as the
            // recorded default.
            var actionInfo = new ActionInfo(
                "HasCareInstanceTypeFilteringEnabled",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/HasCareInstanceTypeFilteringEnabled",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/HasCareInstanceTypeFilteringEnabledResponse",
                new ActionParameterInfo[] { },
                typeof(bool),
                default(bool)
            );
            // This unboxes to bool, so a null result throws NullReferenceException.
            return (bool)_workFunc(actionInfo);
        }

        public ExchangeCollection GetReportsForPatient(System.DateTime startDate, System.DateTime endDate, [HiXClassId("VPK_CPVIEW")] HiXCollectionReference desiredViewIds, ServiceQueryOptions options)
        {
            // Four arguments are recorded (start date, end date, desired view ids and options),
            // with ExchangeCollection as the declared return type.
            var actionInfo = new ActionInfo(
                "GetReportsForPatient",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetReportsForPatient",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetReportsForPatientResponse",
                new[] { new ActionParameterInfo("startDate", typeof(System.DateTime), startDate), new ActionParameterInfo("endDate", typeof(System.DateTime), endDate), new ActionParameterInfo("desiredViewIds", typeof(HiXCollectionReference), desiredViewIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                default(ExchangeCollection)
            );
            // Cast to ExchangeCollection.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetReportsForPatientWithStructuredReport(System.DateTime startDate, System.DateTime endDate, [HiXClassId("VPK_CPVIEW")] HiXCollectionReference desiredViewIds, ServiceQueryOptions options)
        {
            // The arguments are identical to GetReportsForPatient; the two calls are told apart
            // only by their operation name and action URIs.
            var actionInfo = new ActionInfo(
                "GetReportsForPatientWithStructuredReport",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetReportsForPatientWithStructuredReport",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetReportsForPatientWithStructuredReportResponse",
                new[] { new ActionParameterInfo("startDate", typeof(System.DateTime), startDate), new ActionParameterInfo("endDate", typeof(System.DateTime), endDate), new ActionParameterInfo("desiredViewIds", typeof(HiXCollectionReference), desiredViewIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                default(ExchangeCollection)
            );
            // Cast to ExchangeCollection.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetReportsForPatientForSearchTerm(System.DateTime startDate, System.DateTime endDate, string searchText, [HiXClassId("VPK_CPVIEW")] HiXCollectionReference desiredViewIds, ServiceQueryOptions options)
        {
            // searchText is placed third, between the date range and the view ids, matching the
            // method's parameter order. The proxy does not trim or validate the text.
            var actionInfo = new ActionInfo(
                "GetReportsForPatientForSearchTerm",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetReportsForPatientForSearchTerm",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetReportsForPatientForSearchTermResponse",
                new[] { new ActionParameterInfo("startDate", typeof(System.DateTime), startDate), new ActionParameterInfo("endDate", typeof(System.DateTime), endDate), new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("desiredViewIds", typeof(HiXCollectionReference), desiredViewIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                default(ExchangeCollection)
            );
            // Cast to ExchangeCollection.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetMySearchHistory(ServiceQueryOptions options)
        {
            // options is the only argument recorded for this call.
            var actionInfo = new ActionInfo(
                "GetMySearchHistory",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetMySearchHistory",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetMySearchHistoryResponse",
                new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                default(ExchangeCollection)
            );
            // Cast to ExchangeCollection.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeObject AddReport([HiXClassId("VPK_PROBREG"), HiXParameter(AllowNull = true)] HiXObjectReference problemRegistrationId, System.DateTime dateTimeAdded, string text, ServiceViewOptions options)
        {
            // problemRegistrationId allows null through HiXParameter(AllowNull = true), and the
            // proxy forwards a null reference as is. The date-time is recorded under the name
            // dateTimeAdded.
            var actionInfo = new ActionInfo(
                "AddReport",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/AddReport",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/AddReportResponse",
                new[] { new ActionParameterInfo("problemRegistrationId", typeof(HiXObjectReference), problemRegistrationId), new ActionParameterInfo("dateTimeAdded", typeof(System.DateTime), dateTimeAdded), new ActionParameterInfo("text", typeof(string), text), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                default(ExchangeObject)
            );
            // Cast to ExchangeObject.
            return (ExchangeObject)_workFunc(actionInfo);
        }

        public bool CanAddReport([HiXClassId("VPK_PROBREG"), HiXParameter(AllowNull = true)] HiXObjectReference problemRegistrationId)
        {
            // This records a single, possibly null, problem registration reference, with bool as
            // the declared return type.
            var actionInfo = new ActionInfo(
                "CanAddReport",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/CanAddReport",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/CanAddReportResponse",
                new[] { new ActionParameterInfo("problemRegistrationId", typeof(HiXObjectReference), problemRegistrationId) },
                typeof(bool),
                default(bool)
            );
            // This unboxes to bool. A null result throws NullReferenceException.
            return (bool)_workFunc(actionInfo);
        }

        public ExchangeObject UpdateReport([HiXClassId("VPK_PROBREGDIENST")] HiXObjectReference reportId, System.DateTime updateDateTime, string text, ServiceViewOptions options)
        {
            // The report is identified by a reference with a different class id from the problem
            // registration used in AddReport. The timestamp is recorded under the name
            // updateDateTime.
            var actionInfo = new ActionInfo(
                "UpdateReport",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/UpdateReport",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/UpdateReportResponse",
                new[] { new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId), new ActionParameterInfo("updateDateTime", typeof(System.DateTime), updateDateTime), new ActionParameterInfo("text", typeof(string), text), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                default(ExchangeObject)
            );
            // Cast to ExchangeObject.
            return (ExchangeObject)_workFunc(actionInfo);
        }

        public ExchangeCollection GetMyPredefinedTextExecutorsForNursingReport([HiXClassId("VPK_PROBREG")] HiXObjectReference problemRegistrationId, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options)
        {
            // Each of the five bool flags is recorded as its own named parameter, in the method's
            // order. For example, plainText true and all other flags false produce seven entries:
            // the reference, then true, false, false, false, false, then options.
            var actionInfo = new ActionInfo(
                "GetMyPredefinedTextExecutorsForNursingReport",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetMyPredefinedTextExecutorsForNursingReport",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetMyPredefinedTextExecutorsForNursingReportResponse",
                new[] { new ActionParameterInfo("problemRegistrationId", typeof(HiXObjectReference), problemRegistrationId), new ActionParameterInfo("plainText", typeof(bool), plainText), new ActionParameterInfo("simpleInputField", typeof(bool), simpleInputField), new ActionParameterInfo("simpleOptionList", typeof(bool), simpleOptionList), new ActionParameterInfo("collectionInputFieldWithUI", typeof(bool), collectionInputFieldWithUI), new ActionParameterInfo("nestedPredefinedText", typeof(bool), nestedPredefinedText), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                default(ExchangeCollection)
            );
            // Cast to ExchangeCollection.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public string ExecutePlainTextPredefinedTextForProblemRegistration([HiXClassId("PDTEXT_PREDEFTEX")] HiXObjectReference predefinedTextId, [HiXClassId("PDTEXT_DICLINK")] HiXObjectReference dictionaryLinkId, [HiXClassId("VPK_PROBREG")] HiXObjectReference problemRegistrationId)
        {
            // Three references are recorded: predefined text, dictionary link and problem
            // registration. The declared return type is string, and its default is null.
            var actionInfo = new ActionInfo(
                "ExecutePlainTextPredefinedTextForProblemRegistration",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/ExecutePlainTextPredefinedTextForProblemRegistration",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/ExecutePlainTextPredefinedTextForProblemRegistrationResponse",
                new[] { new ActionParameterInfo("predefinedTextId", typeof(HiXObjectReference), predefinedTextId), new ActionParameterInfo("dictionaryLinkId", typeof(HiXObjectReference), dictionaryLinkId), new ActionParameterInfo("problemRegistrationId", typeof(HiXObjectReference), problemRegistrationId) },
                typeof(string),
                default(string)
            );
            // A null result passes through this cast as a null string. A non-string result throws
            // InvalidCastException.
            return (string)_workFunc(actionInfo);
        }

        public ExchangeCollection GetNursingCareInstanceTypes(ServiceQueryOptions options)
        {
            // options is the only argument recorded for this call.
            var actionInfo = new ActionInfo(
                "GetNursingCareInstanceTypes",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetNursingCareInstanceTypes",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetNursingCareInstanceTypesResponse",
                new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                default(ExchangeCollection)
            );
            // Cast to ExchangeCollection.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public System.DateTime GetDateTimeForLastReport()
        {
            // An argument-free call whose recorded default is default(DateTime), which is
            // DateTime.MinValue.
            var actionInfo = new ActionInfo(
                "GetDateTimeForLastReport",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetDateTimeForLastReport",
                "http://schemas.zenrenor.com/platformservices/servicecontract/INursingService/GetDateTimeForLastReportResponse",
                new ActionParameterInfo[] { },
                typeof(System.DateTime),
                default(System.DateTime)
            );
            // This unboxes the result to DateTime. A null result throws NullReferenceException,
            // and a boxed value of another type throws InvalidCastException.
            return (System.DateTime)_workFunc(actionInfo);
        }
    }
}
