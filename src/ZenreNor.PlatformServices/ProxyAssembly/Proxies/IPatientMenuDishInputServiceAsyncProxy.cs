/*
 * Implements the asynchronous dish-input service contract by packaging each call into an
 * ActionInfo and handing it to a work delegate supplied at construction. Each ActionInfo records
 * the operation name, a request and a response action identifier, the ordered parameters (name,
 * declared type, value) and the expected result type. Every contract method awaits the
 * asynchronous delegate with ConfigureAwait(false) and casts the returned object to its declared
 * return type. The only state is the two readonly delegates set once in the constructor, so one
 * instance can serve concurrent calls as far as its own fields are concerned.
 */
using System;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Sealed proxy that satisfies both the service interface and IServiceProxy, so callers can
    /// hold it as either type.
    /// </summary>
    public sealed class IPatientMenuDishInputServiceAsyncProxy : IPatientMenuDishInputServiceAsync, IServiceProxy
    {
        /// <summary>
        /// Synchronous work delegate, taking the same ActionInfo and returning the raw result
        /// object; it is stored alongside the asynchronous one and never reassigned.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous work delegate awaited by every contract method; whatever object its task
        /// yields must be assignable to that method's declared return type, or the cast after the
        /// await throws InvalidCastException.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, which
        /// compiles only while NewProxy's parameter list and return type stay compatible with that
        /// delegate type.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Factory matching CreateServiceProxyDelegate; it passes both delegates straight to the
        /// constructor and returns the instance typed as IServiceProxy.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IPatientMenuDishInputServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores the delegates without null checks, so a null asynchronous delegate surfaces as a
        /// NullReferenceException on the first contract call rather than here.
        /// </summary>
        public IPatientMenuDishInputServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Forwards a single dish reference and view options; the HiXClassId attribute is metadata
        /// on this parameter only and is not copied into the ActionInfo.
        /// </summary>
        public async  Task<ExchangeObject>  AddDishInputAsync([HiXClassId(ClassId = "NUT_DISH")] HiXObjectReference dish, ServiceViewOptions options)
        {
            // The two identifiers follow a fixed pattern: the operation name with the Async suffix
            // dropped, then the same with Response appended, so "AddDishInputAsync" yields
            // "AddDishInput" and "AddDishInputResponse". Renaming the method without updating
            // these strings changes what the delegate receives.
            ActionInfo actionInfo = new ActionInfo(
                "AddDishInputAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/AddDishInput",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/AddDishInputResponse",
                new[]{
                    new ActionParameterInfo("dish", typeof(HiXObjectReference), dish),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            // ConfigureAwait(false) lets the continuation run without the captured synchronization
            // context; the cast then unwraps the boxed object into ExchangeObject.
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Same shape as AddDishInputAsync, but the payload is an OrderedDish object rather than a
        /// reference.
        /// </summary>
        public async  Task<ExchangeObject>  CreateOrderedPatientMenuDishInputAsync(OrderedDish orderedDish, ServiceViewOptions options)
        {
            // Parameter entries keep the signature's order, orderedDish before options, each
            // carrying its declared type so a null value still has a known type.
            ActionInfo actionInfo = new ActionInfo(
                "CreateOrderedPatientMenuDishInputAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateOrderedPatientMenuDishInput",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateOrderedPatientMenuDishInputResponse",
                new[]{
                    new ActionParameterInfo("orderedDish", typeof(OrderedDish), orderedDish),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            // Result is cast to ExchangeObject exactly as in the other single-object operations.
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Issued-dish variant of the ordered-dish call, with an IssuedDish payload and the same
        /// return type.
        /// </summary>
        public async  Task<ExchangeObject>  CreateIssuedPatientMenuDishInputAsync(IssuedDish issuedDish, ServiceViewOptions options)
        {
            // Identifiers follow the same pattern, here ending in CreateIssuedPatientMenuDishInput
            // and its Response form.
            ActionInfo actionInfo = new ActionInfo(
                "CreateIssuedPatientMenuDishInputAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateIssuedPatientMenuDishInput",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateIssuedPatientMenuDishInputResponse",
                new[]{
                    new ActionParameterInfo("issuedDish", typeof(IssuedDish), issuedDish),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            // Awaits and casts the delegate result just like the ordered variant.
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Consumed-dish variant, the third of the three object-payload creation calls.
        /// </summary>
        public async  Task<ExchangeObject>  CreateConsumedPatientMenuDishInputAsync(ConsumedDish consumedDish, ServiceViewOptions options)
        {
            // Only the name, the identifiers and the first parameter's name and type differ from
            // the ordered and issued variants.
            ActionInfo actionInfo = new ActionInfo(
                "CreateConsumedPatientMenuDishInputAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateConsumedPatientMenuDishInput",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateConsumedPatientMenuDishInputResponse",
                new[]{
                    new ActionParameterInfo("consumedDish", typeof(ConsumedDish), consumedDish),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            // The cast to ExchangeObject is the last step, so any exception from the delegate's
            // task propagates before it.
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Builds order inputs for a menu that does not yet exist, identified by date, selection
        /// type and dish collection; five of the references carry HiXParameter(true), and none of
        /// these attributes reach the ActionInfo.
        /// </summary>
        public async  Task<ExchangeCollectionWithStatus<PostObjectStatus>>  CreateOrderInputDishesForNewPatientMenuAsync(
            System.DateTime date, 
            [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, 
            [HiXClassId("NUT_DISH")] HiXCollectionReference dishes, 
            [HiXParameter(true), HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, 
            [HiXParameter(true), HiXClassId("NUT_MEAL"), HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, 
            [HiXParameter(true), HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, 
            [HiXParameter(true), HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, 
            [HiXParameter(true), HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound, 
            ServiceQueryOptions options)
        {
            // All nine parameters are listed in signature order; date is a DateTime value boxed
            // into the entry with typeof(System.DateTime) as its declared type.
            ActionInfo actionInfo = new ActionInfo(
                "CreateOrderInputDishesForNewPatientMenuAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateOrderInputDishesForNewPatientMenu",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateOrderInputDishesForNewPatientMenuResponse",
                new[]{
                    new ActionParameterInfo("date", typeof(System.DateTime), date),
                    new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),
                    new ActionParameterInfo("dishes", typeof(HiXCollectionReference), dishes),
                    new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
                    new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),
                    new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),
                    new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),
                    new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollectionWithStatus<PostObjectStatus>), null);

            // Collection result with per-item PostObjectStatus, cast from the delegate's object
            // result.
            return (ExchangeCollectionWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Adds order inputs to an existing patient menu; the four HiXClassId attributes on
        /// patientMenu list the menu classes it may reference, but only the reference itself is
        /// forwarded.
        /// </summary>
        public async  Task<ExchangeCollectionWithStatus<PostObjectStatus>>  CreateOrderInputDishesForPatientMenuAsync(
            [HiXClassId("NUT_REGULARMENU")]
            [HiXClassId("NUT_EXTRAMENU")]
            [HiXClassId("NUT_CUSTOMMENU")]
            [HiXClassId("NUT_BIRTHDAYMENU")]
            HiXObjectReference patientMenu, 
            [HiXClassId("NUT_DISH")] 
            HiXCollectionReference dishes, 
            ServiceQueryOptions options)
        {
            // Three entries, patientMenu, dishes and options, in the same order as the signature.
            ActionInfo actionInfo = new ActionInfo(
                "CreateOrderInputDishesForPatientMenuAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateOrderInputDishesForPatientMenu",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateOrderInputDishesForPatientMenuResponse",
                new[]{
                    new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
                    new ActionParameterInfo("dishes", typeof(HiXCollectionReference), dishes),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollectionWithStatus<PostObjectStatus>), null);

            // Same collection-with-status cast as the new-menu order operation.
            return (ExchangeCollectionWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Issue counterpart of CreateOrderInputDishesForNewPatientMenuAsync, with an identical
        /// parameter list and attributes.
        /// </summary>
        public async  Task<ExchangeCollectionWithStatus<PostObjectStatus>>  CreateIssueInputDishesForNewPatientMenuAsync(
            System.DateTime date, 
            [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, 
            [HiXClassId("NUT_DISH")] HiXCollectionReference dishes, 
            [HiXParameter(true), HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, 
            [HiXParameter(true), HiXClassId("NUT_MEAL"), HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, 
            [HiXParameter(true), HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, 
            [HiXParameter(true), HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, 
            [HiXParameter(true), HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound, 
            ServiceQueryOptions options)
        {
            // Differs from the order version only in the operation name and the two identifiers
            // derived from it, CreateIssueInputDishesForNewPatientMenu and its Response form.
            ActionInfo actionInfo = new ActionInfo(
                "CreateIssueInputDishesForNewPatientMenuAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateIssueInputDishesForNewPatientMenu",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateIssueInputDishesForNewPatientMenuResponse",
                new[]{
                    new ActionParameterInfo("date", typeof(System.DateTime), date),
                    new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),
                    new ActionParameterInfo("dishes", typeof(HiXCollectionReference), dishes),
                    new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
                    new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),
                    new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),
                    new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),
                    new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollectionWithStatus<PostObjectStatus>), null);

            // Awaited without the captured context, then cast to the collection type.
            return (ExchangeCollectionWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Issue counterpart of the existing-menu order call, taking the same patientMenu, dishes
        /// and options.
        /// </summary>
        public async  Task<ExchangeCollectionWithStatus<PostObjectStatus>>  CreateIssueInputDishesForPatientMenuAsync(
            [HiXClassId("NUT_REGULARMENU")]
            [HiXClassId("NUT_EXTRAMENU")]
            [HiXClassId("NUT_CUSTOMMENU")]
            [HiXClassId("NUT_BIRTHDAYMENU")]
            HiXObjectReference patientMenu, 
            [HiXClassId("NUT_DISH")] 
            HiXCollectionReference dishes, 
            ServiceQueryOptions options)
        {
            // Parameter entries match the existing-menu order call one for one.
            ActionInfo actionInfo = new ActionInfo(
                "CreateIssueInputDishesForPatientMenuAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateIssueInputDishesForPatientMenu",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateIssueInputDishesForPatientMenuResponse",
                new[]{
                    new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
                    new ActionParameterInfo("dishes", typeof(HiXCollectionReference), dishes),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollectionWithStatus<PostObjectStatus>), null);

            // Cast mirrors the other collection-returning methods.
            return (ExchangeCollectionWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Consume counterpart of the new-menu operations; with the order and issue versions it
        /// forms a set of three calls that share one parameter list.
        /// </summary>
        public async  Task<ExchangeCollectionWithStatus<PostObjectStatus>>  CreateConsumeInputDishesForNewPatientMenuAsync(
            System.DateTime date, 
            [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, 
            [HiXClassId("NUT_DISH")] HiXCollectionReference dishes, 
            [HiXParameter(true), HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, 
            [HiXParameter(true), HiXClassId("NUT_MEAL"), HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, 
            [HiXParameter(true), HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, 
            [HiXParameter(true), HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, 
            [HiXParameter(true), HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound, 
            ServiceQueryOptions options)
        {
            // Only the operation name and its derived identifiers distinguish this ActionInfo from
            // the order and issue new-menu versions.
            ActionInfo actionInfo = new ActionInfo(
                "CreateConsumeInputDishesForNewPatientMenuAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateConsumeInputDishesForNewPatientMenu",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateConsumeInputDishesForNewPatientMenuResponse",
                new[]{
                    new ActionParameterInfo("date", typeof(System.DateTime), date),
                    new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),
                    new ActionParameterInfo("dishes", typeof(HiXCollectionReference), dishes),
                    new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
                    new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),
                    new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),
                    new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),
                    new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollectionWithStatus<PostObjectStatus>), null);

            // Returns the delegate's result as ExchangeCollectionWithStatus<PostObjectStatus>.
            return (ExchangeCollectionWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Consume counterpart for an existing patient menu, the last of the three existing-menu
        /// operations.
        /// </summary>
        public async  Task<ExchangeCollectionWithStatus<PostObjectStatus>>  CreateConsumeInputDishesForPatientMenuAsync(
            [HiXClassId("NUT_REGULARMENU")]
            [HiXClassId("NUT_EXTRAMENU")]
            [HiXClassId("NUT_CUSTOMMENU")]
            [HiXClassId("NUT_BIRTHDAYMENU")]
            HiXObjectReference patientMenu, 
            [HiXClassId("NUT_DISH")] 
            HiXCollectionReference dishes, 
            ServiceQueryOptions options)
        {
            // Three parameter entries in signature order, with ServiceQueryOptions as the declared
            // type of options.
            ActionInfo actionInfo = new ActionInfo(
                "CreateConsumeInputDishesForPatientMenuAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateConsumeInputDishesForPatientMenu",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateConsumeInputDishesForPatientMenuResponse",
                new[]{
                    new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
                    new ActionParameterInfo("dishes", typeof(HiXCollectionReference), dishes),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollectionWithStatus<PostObjectStatus>), null);

            // Final await and cast; like every method here it adds no handling of its own around
            // the delegate's failures.
            return (ExchangeCollectionWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }

}
