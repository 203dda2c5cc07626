/*
 * Implements the asynchronous menu contract as a pass-through proxy that does no menu work of its
 * own. Each contract method packs its own name, a request action URI, a response action URI, its
 * arguments in declaration order and its declared result type into an ActionInfo. It then awaits
 * the asynchronous delegate supplied at construction and casts the returned object back to the
 * contract's return type. Instances come from the public constructor or from NewProxy, which
 * NewProxyDelegate hands out as a CreateServiceProxyDelegate factory. The two readonly delegates
 * are the only state, set once in the constructor, and the proxy adds nothing mutable on top of
 * them.
 */
using ZenreNor.PlatformServices.Nutrition.Contracts;


using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// NewProxy returns an instance typed as IServiceProxy, so a caller must cast it to
    /// IMenuServiceAsync to reach the menu methods. Sealed, so the per-method ActionInfo
    /// construction below cannot be overridden.
    /// </summary>
    public sealed class IMenuServiceAsyncProxy : IMenuServiceAsync, IServiceProxy
    {
        /// <summary>
        /// Delegate for synchronous calls. It is readonly, so the constructor's assignment replaces
        /// this null initializer and the value then stays fixed for the proxy's lifetime.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc = null;
        /// <summary>
        /// Asynchronous delegate that every contract method awaits with its ActionInfo. The task's
        /// result object must be of the method's declared return type, or the cast in that method
        /// fails.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc = null;
        /// <summary>
        /// Constructs a new Proxy class and returns a function capable of creating instances of this Proxy
        /// </summary>
        /// <returns>Returns a function which can create instances of this Proxy class</returns>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The method group NewProxy converts to CreateServiceProxyDelegate, which only
            // compiles because their signatures match. Each invocation of the returned delegate
            // builds a fresh proxy.
            return NewProxy;
        }

        /// <summary>
        /// Constructs a new Proxy class given two functions: one synchronous and one asynchronous
        /// </summary>
        /// <param name="workFunc">Function to call when a synchronous proxy-function is called</param>
        /// <param name="workAsyncFunc">Function to call when an asynchronous proxy-function is called</param>
        /// <returns>Returns a new instance of this Proxy class</returns>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Every call allocates a distinct instance; the two delegates are passed through
            // unchanged, so proxies built from the same pair share whatever state those delegates
            // capture.
            return new IMenuServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <inheritdoc cref="IMenuServiceAsyncProxy.NewProxy" />
        public IMenuServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Stored without null checks. A null async delegate is not detected here; it surfaces
            // as a NullReferenceException the first time any contract method runs.
            _workFunc = workFunc;
            // Assigned after the synchronous delegate; the order has no effect because neither
            // field is read during construction.
            _workAsyncFunc = workAsyncFunc;
        }


        #region IMenuService interface implementation

        #region GeMyMenuTargetGroupsAsync

        /// <inheritdoc cref="IMenuServiceAsync.GeMyMenuTargetGroupsAsync" />
        public async Task<ExchangeCollection> GeMyMenuTargetGroupsAsync(ServiceQueryOptions options)
        {
            // The first string equals the method name with its Async suffix and its spelling as
            // declared. The two URIs use the operation name without the suffix, the second with
            // Response appended. These literals are not derived from the signature, so renaming
            // the method leaves them unchanged.
            var actionInfo = new ActionInfo
            (
                "GeMyMenuTargetGroupsAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GeMyMenuTargetGroups",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GeMyMenuTargetGroupsResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null
            );
            // ConfigureAwait(false) lets the continuation run without resuming on the caller's
            // synchronization context. A null result passes through the reference cast as null,
            // while any object of another type raises InvalidCastException. An exception thrown by
            // the delegate or its task is rethrown from this await.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #endregion


        #region GetPatientMealGroupsAsync

        /// <inheritdoc cref="IMenuServiceAsync.GetPatientMealGroupsAsync" />
        public async Task<ExchangeCollection> GetPatientMealGroupsAsync([HiXClassId("NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroupId, [HiXClassId("CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)] HiXObjectReference locationId, DateTime date, ServiceQueryOptions options)
        {
            // Four entries in signature order. Each entry's type is written with typeof rather
            // than taken from the value, so a null locationId, the only argument marked AllowNull
            // here, still arrives with its declared type HiXObjectReference.
            var actionInfo = new ActionInfo
            (
                "GetPatientMealGroupsAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMealGroups",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMealGroupsResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId),
                    new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId),
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null
            );
            // Same await-and-cast step as above. The result is treated as a collection even when
            // the delegate returns an empty one, since the proxy never inspects it.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #endregion


        #region GetPatientMenuAsync

        /// <inheritdoc cref="IMenuServiceAsync.GetPatientMenuAsync" />
        public async Task<ExchangeObject> GetPatientMenuAsync([HiXClassId("NUT_PATMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_BIRTHDAYMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_REGULARMENU")] HiXObjectReference patientMenuId, ServiceViewOptions options)
        {
            // patientMenuId carries six HiXClassId attributes but is passed as one plain
            // reference; the proxy does not check which of those classes it names. Options here
            // are ServiceViewOptions, and the entry declares that type.
            var actionInfo = new ActionInfo
            (
                "GetPatientMenuAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenu",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenuResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("patientMenuId", typeof(HiXObjectReference), patientMenuId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null
            );
            // Cast to ExchangeObject, matching the result type declared in the ActionInfo above.
            // If those two ever disagree, the delegate can satisfy one and fail the other.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #endregion


        #region PostPatientMenuAsync

        /// <inheritdoc cref="IMenuServiceAsync.PostPatientMenuAsync" />
        public async Task<ExchangeObject> PostPatientMenuAsync([HiXClassId("NUT_PATMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_BIRTHDAYMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_REGULARMENU")] HiXObjectReference patientMenuId, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionTypeCode, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(AllowNull = true)] HiXObjectReference menuTemplateId, [HiXClassId("NUT_MEAL")] HiXObjectReference mealMomentId, DateTime date, Boolean NoMeal, [HiXClassId("NUT_DISH")] HiXCollectionReference dishes, List<Double> quantities, [HiXClassId("NUT_PORTION")] HiXCollectionReference portions, [HiXClassId("NUT_MENUTARGETGROUP"), HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, ServiceViewOptions options)
        {
            // Eleven entries, in exactly the signature's order, with names copied as declared,
            // including the capitalised NoMeal. dishes, quantities and portions travel as three
            // independent entries. For example, two dishes with quantities [1.0, 0.5] and two
            // portions produce three separate parameters, and the proxy neither pairs them nor
            // compares their lengths.
            var actionInfo = new ActionInfo
            (
                "PostPatientMenuAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/PostPatientMenu",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/PostPatientMenuResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("patientMenuId", typeof(HiXObjectReference), patientMenuId),
                    new ActionParameterInfo("menuSelectionTypeCode", typeof(HiXObjectReference), menuSelectionTypeCode),
                    new ActionParameterInfo("menuTemplateId", typeof(HiXObjectReference), menuTemplateId),
                    new ActionParameterInfo("mealMomentId", typeof(HiXObjectReference), mealMomentId),
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("NoMeal", typeof(Boolean), NoMeal),
                    new ActionParameterInfo("dishes", typeof(HiXCollectionReference), dishes),
                    new ActionParameterInfo("quantities", typeof(List<Double>), quantities),
                    new ActionParameterInfo("portions", typeof(HiXCollectionReference), portions),
                    new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null
            );
            // Awaited like every other method. Because the delegate decides what is returned, the
            // proxy cannot tell a newly stored menu from an unchanged one.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #endregion


        #region CreatePatientMenuAsync

        /// <inheritdoc cref="IMenuServiceAsync.CreatePatientMenuAsync" />
        public async Task<ExchangeObject> CreatePatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionTypeCode, [HiXClassId("NUT_MEAL"), HiXParameter(AllowNull = true)] HiXObjectReference mealId, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(AllowNull = true)] HiXObjectReference menuTemplateId, [HiXClassId("NUT_MENUTARGETGROUP"), HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, [HiXClassId("NUT_RECCURPAT"), HiXParameter(AllowNull = true)] HiXObjectReference recurrencePatternId, ServiceViewOptions options)
        {
            // Seven entries, beginning with date. mealId, menuTemplateId, menuTargetGroupId and
            // recurrencePatternId are marked AllowNull, and each is passed as given, null
            // included.
            var actionInfo = new ActionInfo
            (
                "CreatePatientMenuAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/CreatePatientMenu",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/CreatePatientMenuResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("menuSelectionTypeCode", typeof(HiXObjectReference), menuSelectionTypeCode),
                    new ActionParameterInfo("mealId", typeof(HiXObjectReference), mealId),
                    new ActionParameterInfo("menuTemplateId", typeof(HiXObjectReference), menuTemplateId),
                    new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId),
                    new ActionParameterInfo("recurrencePatternId", typeof(HiXObjectReference), recurrencePatternId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null
            );
            // A missing result from the delegate yields null here rather than an exception, since
            // ExchangeObject is a reference type.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #endregion


        #region GetOrCreatePatientMenuAsync

        /// <inheritdoc cref="IMenuServiceAsync.GetOrCreatePatientMenuAsync" />
        public async Task<ExchangeObject> GetOrCreatePatientMenuAsync([HiXClassId("NUT_PATMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_BIRTHDAYMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_REGULARMENU"), HiXParameter(AllowNull = true)] HiXObjectReference patientMenuId, [HiXParameter(AllowNull = true)] DateTime date, [HiXClassId("NUT_MENUSELTYPE"), HiXParameter(AllowNull = true)] HiXObjectReference menuSelectionTypeCode, [HiXClassId("NUT_MEAL"), HiXParameter(AllowNull = true)] HiXObjectReference mealId, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(AllowNull = true)] HiXObjectReference menuTemplateId, [HiXClassId("NUT_MENUTARGETGROUP"), HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, [HiXClassId("NUT_RECCURPAT"), HiXParameter(AllowNull = true)] HiXObjectReference recurrencePatternId, ServiceViewOptions options)
        {
            // Eight entries headed by patientMenuId. CreatePatientMenuAsync starts with date
            // instead, so the two lists differ in position even where their names overlap. Every
            // argument except options carries HiXParameter(AllowNull = true).
            var actionInfo = new ActionInfo
            (
                "GetOrCreatePatientMenuAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetOrCreatePatientMenu",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetOrCreatePatientMenuResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("patientMenuId", typeof(HiXObjectReference), patientMenuId),
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("menuSelectionTypeCode", typeof(HiXObjectReference), menuSelectionTypeCode),
                    new ActionParameterInfo("mealId", typeof(HiXObjectReference), mealId),
                    new ActionParameterInfo("menuTemplateId", typeof(HiXObjectReference), menuTemplateId),
                    new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId),
                    new ActionParameterInfo("recurrencePatternId", typeof(HiXObjectReference), recurrencePatternId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null
            );
            // The proxy makes a single delegate call. Whether it fetches or creates is not decided
            // in this method.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #endregion


        #region GetPatientMenusAsync

        /// <inheritdoc cref="IMenuServiceAsync.GetPatientMenusAsync" />
        public async Task<ExchangeCollection> GetPatientMenusAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionTypeId, [HiXClassId("NUT_MENUTARGETGROUP"), HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, ServiceQueryOptions options)
        {
            // This method names its selection-type argument menuSelectionTypeId, while the other
            // methods use menuSelectionTypeCode. The entry string follows this method's own
            // parameter name, so the two spellings reach the delegate as different names.
            var actionInfo = new ActionInfo
            (
                "GetPatientMenusAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenus",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenusResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("menuSelectionTypeId", typeof(HiXObjectReference), menuSelectionTypeId),
                    new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null
            );
            // Cast to ExchangeCollection, as declared in the ActionInfo's result type.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #endregion


        #region GetMealMomentsAsync

        /// <inheritdoc cref="IMenuServiceAsync.GetMealMomentsAsync" />
        public async Task<ExchangeCollection> GetMealMomentsAsync(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP"), HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, ServiceQueryOptions options)
        {
            // Signature identical to GetAllMealMomentsAsync below; only the three strings tell the
            // two operations apart. Copying one method to make the other requires changing all
            // three, or both would send the same action.
            var actionInfo = new ActionInfo
            (
                "GetMealMomentsAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetMealMoments",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetMealMomentsResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null
            );
            // Same pass-through await; nothing filters or merges the collection here.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #endregion


        #region GetAllMealMomentsAsync

        /// <inheritdoc cref="IMenuServiceAsync.GetAllMealMomentsAsync" />
        public async Task<ExchangeCollection> GetAllMealMomentsAsync(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP"), HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, ServiceQueryOptions options)
        {
            // Parameters and entries match GetMealMomentsAsync one for one. Only the method name
            // and the two action URIs differ.
            var actionInfo = new ActionInfo
            (
                "GetAllMealMomentsAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetAllMealMoments",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetAllMealMomentsResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null
            );
            // Returns the delegate's collection unchanged after the cast.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #endregion


        #region GetDishAsync

        /// <inheritdoc cref="IMenuServiceAsync.GetDishAsync" />
        public async Task<ExchangeObject> GetDishAsync([HiXClassId("NUT_DISH")] HiXObjectReference DishId, ServiceViewOptions options)
        {
            // The argument name DishId starts with a capital letter, and the entry string keeps
            // that exact casing.
            var actionInfo = new ActionInfo
            (
                "GetDishAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetDish",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetDishResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("DishId", typeof(HiXObjectReference), DishId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null
            );
            // Same reference cast as the other single-object methods: null passes through, and a
            // wrong type throws InvalidCastException.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #endregion


        #region GetPatientMenuByMealMomentAsync

        /// <inheritdoc cref="IMenuServiceAsync.GetPatientMenuByMealMomentAsync" />
        public async Task<ExchangeObject> GetPatientMenuByMealMomentAsync(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP"), HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, [HiXClassId("NUT_MEAL")] HiXObjectReference mealMomentId, ServiceViewOptions options)
        {
            // Entry order follows the signature: date, menuTargetGroupId, mealMomentId, options.
            // Only menuTargetGroupId is marked AllowNull.
            var actionInfo = new ActionInfo
            (
                "GetPatientMenuByMealMomentAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenuByMealMoment",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenuByMealMomentResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId),
                    new ActionParameterInfo("mealMomentId", typeof(HiXObjectReference), mealMomentId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null
            );
            // A single ExchangeObject comes back from the delegate even though a meal moment and a
            // date are both given.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #endregion


        #region GetPatientMenuWithAppliedDefaultMenuAsync

        /// <inheritdoc cref="IMenuServiceAsync.GetPatientMenuWithAppliedDefaultMenuAsync" />
        public async Task<ExchangeObject> GetPatientMenuWithAppliedDefaultMenuAsync([HiXClassId("NUT_REGULARMENU")] HiXObjectReference patientMenuId, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionTypeCode, [HiXClassId("NUT_MEAL")] HiXObjectReference mealMomentId, [HiXClassId("NUT_FIXEDMENU")] HiXObjectReference fixedMenuId, DateTime date, ServiceViewOptions options)
        {
            // Here patientMenuId is restricted to the single class NUT_REGULARMENU rather than the
            // six used elsewhere, and no argument is marked AllowNull. date follows the four
            // references, so it is the fifth entry.
            var actionInfo = new ActionInfo
            (
                "GetPatientMenuWithAppliedDefaultMenuAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenuWithAppliedDefaultMenu",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenuWithAppliedDefaultMenuResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("patientMenuId", typeof(HiXObjectReference), patientMenuId),
                    new ActionParameterInfo("menuSelectionTypeCode", typeof(HiXObjectReference), menuSelectionTypeCode),
                    new ActionParameterInfo("mealMomentId", typeof(HiXObjectReference), mealMomentId),
                    new ActionParameterInfo("fixedMenuId", typeof(HiXObjectReference), fixedMenuId),
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null
            );
            // The result is cast exactly like the other single-object calls.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #endregion


        #region GetPatientMealGroupAsync

        /// <inheritdoc cref="IMenuServiceAsync.GetPatientMealGroupAsync" />
        public async Task<ExchangeObject> GetPatientMealGroupAsync(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP"), HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, ServiceQueryOptions options)
        {
            // Unlike its plural counterpart, this method takes ServiceQueryOptions but declares
            // ExchangeObject as its result type. That is the only shown method mixing query
            // options with a single-object result.
            var actionInfo = new ActionInfo
            (
                "GetPatientMealGroupAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMealGroup",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMealGroupResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeObject),
                null
            );
            // Cast to ExchangeObject; a collection returned by the delegate would throw
            // InvalidCastException here.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #endregion


        #region DeletePatientMenuAsync

        /// <inheritdoc cref="IMenuServiceAsync.DeletePatientMenuAsync" />
        public async Task<Boolean> DeletePatientMenuAsync([HiXClassId("NUT_PATMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_BIRTHDAYMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_REGULARMENU")] HiXObjectReference patientMenuId)
        {
            // The only method with a value-type result. Its ActionInfo declares typeof(Boolean)
            // and passes false as the final argument where every other method passes null, so that
            // argument matches the default of each method's return type.
            var actionInfo = new ActionInfo
            (
                "DeletePatientMenuAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/DeletePatientMenu",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/DeletePatientMenuResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("patientMenuId", typeof(HiXObjectReference), patientMenuId)
                },
                typeof(Boolean),
                false
            );
            // Unboxing rather than a reference cast. A null result throws NullReferenceException
            // instead of yielding false, and a boxed value of another type throws
            // InvalidCastException.
            return (Boolean)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #endregion

        #endregion

    }
}
