/*
 * Forwards calls on the patient menu service contract to a delegate supplied at construction,
 * instead of doing the work itself. Each contract method packs its operation name, its request and
 * response action identifiers, its arguments and its expected return type into an ActionInfo. It
 * then passes that descriptor synchronously to _workFunc and casts the object that comes back to
 * its own return type. Instances are created through NewProxy, or through the
 * CreateServiceProxyDelegate that NewProxyDelegate returns, so code holding only that delegate
 * type can build proxies. No state changes after construction: the two delegates are set once in
 * readonly fields, and each call builds its own descriptor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Implements both the menu service contract and IServiceProxy, so NewProxy can return it as
    /// IServiceProxy while callers cast it to the contract to invoke operations. Every contract
    /// method here has the same two steps: build an ActionInfo from its arguments, then call
    /// _workFunc and cast the result.
    /// </summary>
    public sealed class IPatientMenuServiceProxy : ZenreNor.PlatformServices.Nutrition.Contracts.IPatientMenuService,
        IServiceProxy
    {
        /// <summary>
        /// Synchronous executor shared by every operation in this class; it receives the complete
        /// call descriptor and returns the result as a plain object for the caller to cast. It is
        /// stored as given, so a null delegate passed to the constructor only surfaces as a
        /// NullReferenceException when the first operation is called.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Converts the method group NewProxy into a CreateServiceProxyDelegate. This compiles only
        /// while NewProxy's parameter types and return type fit that delegate's signature, so
        /// changing NewProxy's shape breaks this line.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Factory with the shape that CreateServiceProxyDelegate expects. It returns the new proxy
        /// typed as IServiceProxy, so callers need a cast to the menu service contract before they
        /// can call any operation.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IPatientMenuServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both delegate references without checking them; because both fields are readonly,
        /// an instance keeps these two delegates for its whole lifetime.
        /// </summary>
        public IPatientMenuServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Takes an existing menu reference. The five HiXClassId attributes list "NUT_REGULARMENU",
        /// "NUT_RELATIONMENU", "NUT_EXTRAMENU", "NUT_CUSTOMMENU" and "NUT_BIRTHDAYMENU"; nothing in
        /// the method body reads these attributes, they remain metadata on the parameter. The
        /// descriptor carries two parameters: patientMenu, then options.
        /// </summary>
        public ExchangeObject GetOrderableIssuableConsumablePatientMenu([HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_RELATIONMENU")] [HiXClassId("NUT_EXTRAMENU")] [HiXClassId("NUT_CUSTOMMENU")] [HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, ServiceViewOptions options)
        {
            // The request action is the contract namespace, the service name and the operation
            // name; the response action is the same string with "Response" appended, and each
            // method in this class follows that pattern. Each ActionParameterInfo holds the
            // parameter's name as a literal string, its declared type and its value, in signature
            // order. The final null argument is passed the same way by every operation in this
            // class.
            var actionInfo = new ActionInfo("GetOrderableIssuableConsumablePatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/GetOrderableIssuableConsumablePatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/GetOrderableIssuableConsumablePatientMenuResponse", new[]{new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            // Any exception thrown by _workFunc reaches the caller unchanged, because nothing here
            // catches it. A result that is not assignable to ExchangeObject makes this cast throw
            // InvalidCastException.
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Creates a menu from a date and a selection type rather than from an existing menu
        /// reference. The four later references carry HiXParameter(true). menuTargetGroup and
        /// mealMoment each give their class id twice, once positionally and once through ClassId=.
        /// </summary>
        public ExchangeObject AddOrderableIssuableConsumablePatientMenu(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
        {
            // Seven parameter entries, in this order: date, menuSelectionType, menuTargetGroup,
            // mealMoment, menuTemplate, recurrencePattern, options. The names are plain strings,
            // so renaming a C# parameter does not change the name sent in the descriptor until the
            // matching string here is edited too.
            var actionInfo = new ActionInfo("AddOrderableIssuableConsumablePatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/AddOrderableIssuableConsumablePatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/AddOrderableIssuableConsumablePatientMenuResponse", new[]{new ActionParameterInfo("date", typeof(DateTime), date),new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Adds the ordered dish list and two flags, noMealOrdered and isChecked, to the creation
        /// inputs of AddOrderableIssuableConsumablePatientMenu. The list reference goes into the
        /// descriptor as it is; no copy is made in this method.
        /// </summary>
        public ExchangeObject AddOrderedPatientMenu(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
        {
            // Ten entries: date, menuSelectionType, orderedDishes, noMealOrdered, isChecked, then
            // menuTargetGroup, mealMoment, menuTemplate and recurrencePattern, and options last.
            // The dish list is described with its declared type List<OrderedDish>, not with the
            // runtime type of the argument.
            var actionInfo = new ActionInfo("AddOrderedPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/AddOrderedPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/AddOrderedPatientMenuResponse", new[]{new ActionParameterInfo("date", typeof(DateTime), date),new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes),new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered),new ActionParameterInfo("isChecked", typeof(bool), isChecked),new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Same inputs as AddOrderedPatientMenu plus preparationRound, tagged "NUT_KITCHENCAP" and
        /// marked HiXParameter(true). It is a separate operation with its own name and action
        /// identifiers, not an overload, so the two are dispatched independently.
        /// </summary>
        public ExchangeObject AddOrderedPatientMenu2(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, [HiXParameter(true)] [HiXClassId("NUT_KITCHENCAP")] [HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound, ServiceViewOptions options)
        {
            // preparationRound is inserted just before options, bringing the count to eleven.
            // Options therefore stays the final entry, as it is in every operation of this class.
            var actionInfo = new ActionInfo("AddOrderedPatientMenu2", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/AddOrderedPatientMenu2", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/AddOrderedPatientMenu2Response", new[]{new ActionParameterInfo("date", typeof(DateTime), date),new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes),new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered),new ActionParameterInfo("isChecked", typeof(bool), isChecked),new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Works on an existing menu given by patientMenu, so the date, the selection type and the
        /// creation references do not appear. The dish list and the two flags follow in the same
        /// relative order as in AddOrderedPatientMenu.
        /// </summary>
        public ExchangeObject UpdateOrderedPatientMenu([HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_RELATIONMENU")] [HiXClassId("NUT_EXTRAMENU")] [HiXClassId("NUT_CUSTOMMENU")] [HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, ServiceViewOptions options)
        {
            // Five entries: patientMenu, orderedDishes, noMealOrdered, isChecked, options.
            var actionInfo = new ActionInfo("UpdateOrderedPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/UpdateOrderedPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/UpdateOrderedPatientMenuResponse", new[]{new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes),new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered),new ActionParameterInfo("isChecked", typeof(bool), isChecked),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// UpdateOrderedPatientMenu plus preparationRound, placed between isChecked and options,
        /// for six entries in total. It accepts the same five menu class ids as the other
        /// operations on an existing menu.
        /// </summary>
        public ExchangeObject UpdateOrderedPatientMenu2([HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_RELATIONMENU")] [HiXClassId("NUT_EXTRAMENU")] [HiXClassId("NUT_CUSTOMMENU")] [HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, [HiXParameter(true)] [HiXClassId("NUT_KITCHENCAP")] [HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("UpdateOrderedPatientMenu2", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/UpdateOrderedPatientMenu2", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/UpdateOrderedPatientMenu2Response", new[]{new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes),new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered),new ActionParameterInfo("isChecked", typeof(bool), isChecked),new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Issued-dish counterpart of AddOrderedPatientMenu. Instead of ordered dishes with two
        /// flags it takes List&lt;IssuedDish&gt; and a single flag, isIssuedDishesApproved. The
        /// creation references follow unchanged, giving nine entries with options last.
        /// </summary>
        public ExchangeObject AddIssuedPatientMenu(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AddIssuedPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/AddIssuedPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/AddIssuedPatientMenuResponse", new[]{new ActionParameterInfo("date", typeof(DateTime), date),new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),new ActionParameterInfo("issuedDishes", typeof(List<IssuedDish>), issuedDishes),new ActionParameterInfo("isIssuedDishesApproved", typeof(bool), isIssuedDishesApproved),new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Four entries: patientMenu, issuedDishes, isIssuedDishesApproved, options. As with the
        /// other update operations, the menu is identified only by its reference.
        /// </summary>
        public ExchangeObject UpdateIssuedPatientMenu([HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_RELATIONMENU")] [HiXClassId("NUT_EXTRAMENU")] [HiXClassId("NUT_CUSTOMMENU")] [HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("UpdateIssuedPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/UpdateIssuedPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/UpdateIssuedPatientMenuResponse", new[]{new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("issuedDishes", typeof(List<IssuedDish>), issuedDishes),new ActionParameterInfo("isIssuedDishesApproved", typeof(bool), isIssuedDishesApproved),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Follows the layout of AddIssuedPatientMenu with List&lt;ConsumedDish&gt; and
        /// isConsumedDishesApproved in place of the issued-dish list and flag. That gives nine
        /// entries, with options last.
        /// </summary>
        public ExchangeObject AddConsumedPatientMenu(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AddConsumedPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/AddConsumedPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/AddConsumedPatientMenuResponse", new[]{new ActionParameterInfo("date", typeof(DateTime), date),new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),new ActionParameterInfo("consumedDishes", typeof(List<ConsumedDish>), consumedDishes),new ActionParameterInfo("isConsumedDishesApproved", typeof(bool), isConsumedDishesApproved),new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Four entries: patientMenu, consumedDishes, isConsumedDishesApproved, options.
        /// </summary>
        public ExchangeObject UpdateConsumedPatientMenu([HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_RELATIONMENU")] [HiXClassId("NUT_EXTRAMENU")] [HiXClassId("NUT_CUSTOMMENU")] [HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("UpdateConsumedPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/UpdateConsumedPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/UpdateConsumedPatientMenuResponse", new[]{new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("consumedDishes", typeof(List<ConsumedDish>), consumedDishes),new ActionParameterInfo("isConsumedDishesApproved", typeof(bool), isConsumedDishesApproved),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Narrower than most operations on an existing menu: patientMenu lists only
        /// "NUT_REGULARMENU" and "NUT_RELATIONMENU". fixedCalendarMenu is tagged "NUT_FIXEDMENU".
        /// Three entries: patientMenu, fixedCalendarMenu, options.
        /// </summary>
        public ExchangeObject GetPatientMenuWithAppliedFixedCalendarMenu([HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_RELATIONMENU")] HiXObjectReference patientMenu, [HiXClassId("NUT_FIXEDMENU")] HiXObjectReference fixedCalendarMenu, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("GetPatientMenuWithAppliedFixedCalendarMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/GetPatientMenuWithAppliedFixedCalendarMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/GetPatientMenuWithAppliedFixedCalendarMenuResponse", new[]{new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("fixedCalendarMenu", typeof(HiXObjectReference), fixedCalendarMenu),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Unlike the other creation operations, mealMoment here carries no HiXParameter(true),
        /// while menuTargetGroup keeps it. Entries follow the signature: date, menuSelectionType,
        /// mealMoment, fixedCalendarMenu, menuTargetGroup, options. There is no menuTemplate or
        /// recurrencePattern.
        /// </summary>
        public ExchangeObject AddPatientMenuWithAppliedFixedCalendarMenu(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXClassId("NUT_FIXEDMENU")] HiXObjectReference fixedCalendarMenu, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AddPatientMenuWithAppliedFixedCalendarMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/AddPatientMenuWithAppliedFixedCalendarMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/AddPatientMenuWithAppliedFixedCalendarMenuResponse", new[]{new ActionParameterInfo("date", typeof(DateTime), date),new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),new ActionParameterInfo("fixedCalendarMenu", typeof(HiXObjectReference), fixedCalendarMenu),new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Takes the full set of creation inputs plus preparationRound, but no dish list and no
        /// flags. Eight entries, returned as an ExchangeObject like the other operations.
        /// </summary>
        public ExchangeObject ValidatePreparationRoundForNewPatientMenu(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, [HiXParameter(true)] [HiXClassId("NUT_KITCHENCAP")] [HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("ValidatePreparationRoundForNewPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ValidatePreparationRoundForNewPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ValidatePreparationRoundForNewPatientMenuResponse", new[]{new ActionParameterInfo("date", typeof(DateTime), date),new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// The existing-menu form of ValidatePreparationRoundForNewPatientMenu: only the menu
        /// reference and the preparation round are sent, plus options.
        /// </summary>
        public ExchangeObject ValidatePreparationRound([HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_RELATIONMENU")] [HiXClassId("NUT_EXTRAMENU")] [HiXClassId("NUT_CUSTOMMENU")] [HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, [HiXParameter(true)] [HiXClassId("NUT_KITCHENCAP")] [HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound, ServiceViewOptions options)
        {
            // Worked example: a call with menu reference M and round R produces an ActionInfo
            // named "ValidatePreparationRound", whose response action ends in
            // "ValidatePreparationRoundResponse". It has three entries: ("patientMenu",
            // HiXObjectReference, M), ("preparationRound", HiXObjectReference, R) and ("options",
            // ServiceViewOptions, the options value).
            var actionInfo = new ActionInfo("ValidatePreparationRound", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ValidatePreparationRound", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ValidatePreparationRoundResponse", new[]{new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Creates from a date, a selection type and a meal moment, and returns
        /// ExchangeObjectWithStatus&lt;PostObjectStatus&gt; instead of a plain ExchangeObject.
        /// mealMoment has no HiXParameter(true) here; menuTargetGroup does.
        /// </summary>
        public ExchangeObjectWithStatus<PostObjectStatus> CopyMenuFromPreviousDay(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, ServiceViewOptions options)
        {
            // The return type recorded in the descriptor is
            // ExchangeObjectWithStatus<PostObjectStatus>, which must stay in step with the cast on
            // the next line and with the method's return type.
            var actionInfo = new ActionInfo("CopyMenuFromPreviousDay", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/CopyMenuFromPreviousDay", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/CopyMenuFromPreviousDayResponse", new[]{new ActionParameterInfo("date", typeof(DateTime), date),new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
            // A result from _workFunc that is not assignable to
            // ExchangeObjectWithStatus<PostObjectStatus> makes this cast throw
            // InvalidCastException.
            return (ExchangeObjectWithStatus<PostObjectStatus>)_workFunc(actionInfo);
        }

        /// <summary>
        /// patientMenu lists three class ids: "NUT_REGULARMENU", "NUT_RELATIONMENU" and
        /// "NUT_EXTRAMENU". The descriptor has two entries, and the return type is the
        /// status-wrapped form used by CopyMenuFromPreviousDay.
        /// </summary>
        public ExchangeObjectWithStatus<PostObjectStatus> CopyMenuFromPreviousDayForExistingPatientMenu([HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_RELATIONMENU")] [HiXClassId("NUT_EXTRAMENU")] HiXObjectReference patientMenu, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("CopyMenuFromPreviousDayForExistingPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/CopyMenuFromPreviousDayForExistingPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/CopyMenuFromPreviousDayForExistingPatientMenuResponse", new[]{new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
            return (ExchangeObjectWithStatus<PostObjectStatus>)_workFunc(actionInfo);
        }

        /// <summary>
        /// patientMenu omits "NUT_RELATIONMENU" and keeps the other four menu class ids. It sends
        /// the ordered dishes and noMealOrdered but not isChecked, then preparationRound and
        /// options, for five entries.
        /// </summary>
        public ExchangeObject ProceedToIssuedDishesRegistration([HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_EXTRAMENU")] [HiXClassId("NUT_CUSTOMMENU")] [HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, [HiXParameter(true)] [HiXClassId("NUT_KITCHENCAP")] [HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("ProceedToIssuedDishesRegistration", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ProceedToIssuedDishesRegistration", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ProceedToIssuedDishesRegistrationResponse", new[]{new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes),new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered),new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// The creation form of ProceedToIssuedDishesRegistration: date and menuSelectionType come
        /// first, then orderedDishes and noMealOrdered, the four creation references,
        /// preparationRound and options, for ten entries.
        /// </summary>
        public ExchangeObject ProceedToIssuedDishesRegistrationForNewPatientMenu(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, [HiXParameter(true)] [HiXClassId("NUT_KITCHENCAP")] [HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("ProceedToIssuedDishesRegistrationForNewPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ProceedToIssuedDishesRegistrationForNewPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ProceedToIssuedDishesRegistrationForNewPatientMenuResponse", new[]{new ActionParameterInfo("date", typeof(DateTime), date),new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes),new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered),new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Takes the issued dish list with no approval flag, unlike AddIssuedPatientMenu and
        /// UpdateIssuedPatientMenu. patientMenu accepts the same four class ids as
        /// ProceedToIssuedDishesRegistration.
        /// </summary>
        public ExchangeObject ProceedToConsumedDishesRegistration([HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_EXTRAMENU")] [HiXClassId("NUT_CUSTOMMENU")] [HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<IssuedDish> issuedDishes, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("ProceedToConsumedDishesRegistration", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ProceedToConsumedDishesRegistration", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ProceedToConsumedDishesRegistrationResponse", new[]{new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("issuedDishes", typeof(List<IssuedDish>), issuedDishes),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// The creation form of ProceedToConsumedDishesRegistration: date, menuSelectionType,
        /// issuedDishes, the four creation references and options, for eight entries. There is no
        /// preparationRound.
        /// </summary>
        public ExchangeObject ProceedToConsumedDishesRegistrationForNewPatientMenu(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<IssuedDish> issuedDishes, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("ProceedToConsumedDishesRegistrationForNewPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ProceedToConsumedDishesRegistrationForNewPatientMenu", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ProceedToConsumedDishesRegistrationForNewPatientMenuResponse", new[]{new ActionParameterInfo("date", typeof(DateTime), date),new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),new ActionParameterInfo("issuedDishes", typeof(List<IssuedDish>), issuedDishes),new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// patientMenu lists only "NUT_REGULARMENU", "NUT_CUSTOMMENU" and "NUT_BIRTHDAYMENU". Only
        /// the menu reference and options are sent.
        /// </summary>
        public ExchangeObject ReturnToOrderedDishesRegistration([HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_CUSTOMMENU")] [HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("ReturnToOrderedDishesRegistration", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ReturnToOrderedDishesRegistration", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ReturnToOrderedDishesRegistrationResponse", new[]{new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Same three accepted class ids and the same two entries as
        /// ReturnToOrderedDishesRegistration. The two operations differ only in their operation
        /// name and action identifiers.
        /// </summary>
        public ExchangeObject ReturnToIssuedDishesRegistration([HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_CUSTOMMENU")] [HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("ReturnToIssuedDishesRegistration", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ReturnToIssuedDishesRegistration", "http://schemas.example/platformservices/servicecontract/IPatientMenuService/ReturnToIssuedDishesRegistrationResponse", new[]{new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }
    }
}
