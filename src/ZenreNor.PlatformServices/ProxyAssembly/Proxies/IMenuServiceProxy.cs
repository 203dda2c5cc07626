/*
 * Implements the menu service contract by turning each call into a description of that call and
 * handing it to a function supplied at construction. Every contract method builds an ActionInfo
 * with the operation name, a request action URI, a response action URI, the named and typed
 * arguments in signature order, and the expected result type. It passes that ActionInfo to the
 * stored synchronous function and casts what comes back. The static factory pair lets callers
 * create instances through CreateServiceProxyDelegate without naming the concrete type. Calls
 * share no state beyond the two functions fixed in the constructor.
 */
using System;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Implements both the nutrition menu contract and IServiceProxy, so one instance fits wherever
    /// either type is expected. The method bodies do no work of their own beyond packaging
    /// arguments and casting the result.
    /// </summary>
    public sealed class IMenuServiceProxy : ZenreNor.PlatformServices.Nutrition.Contracts.IMenuService, IServiceProxy
    {
        /// <summary>
        /// Converts the NewProxy method group into a CreateServiceProxyDelegate, which compiles
        /// only while NewProxy's parameters and return type fit that delegate. Each invocation of
        /// the returned delegate builds a new proxy.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
          return (CreateServiceProxyDelegate)NewProxy;
        }

        /// <summary>
        /// Factory with the delegate's shape. It returns the proxy typed as IServiceProxy, so a
        /// caller needs a cast to reach the menu contract methods. Both functions are passed on as
        /// given.
        /// </summary>
        public static IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, Task<object>> workAsyncFunc)
        {
          return new IMenuServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Receives every ActionInfo built below and returns the raw result, which each method
        /// casts to its declared return type. Because the field is readonly, an instance is bound
        /// to one function for its whole lifetime.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        /// <summary>
        /// Stores the functions without null checks. A null workFunc shows up only later, as a
        /// NullReferenceException on the first contract call.
        /// </summary>
        public IMenuServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
          _workFunc = workFunc;
          _workAsyncFunc = workAsyncFunc;
        }


        public ExchangeCollection GeMyMenuTargetGroups(ServiceQueryOptions options)
        {
            // The request URI is the contract namespace plus the operation name, and the response
            // URI is the same with "Response" appended. For example,
            // ".../IMenuService/GeMyMenuTargetGroups" becomes
            // ".../IMenuService/GeMyMenuTargetGroupsResponse". The name and both URIs are literal
            // data and are not derived from the C# method name, so "GeMyMenuTargetGroups" must
            // stay exactly as written.
            var actionInfo = new ActionInfo("GeMyMenuTargetGroups", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GeMyMenuTargetGroups", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GeMyMenuTargetGroupsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // A cast to a reference type lets a null result pass through as null. A result of any
            // other type throws InvalidCastException here rather than inside the work function.
            return (ExchangeCollection)_workFunc(actionInfo);
            
        }


        public ExchangeCollection GetPatientMealGroups([HiXClassId("NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroupId, [HiXClassId("CSZISLIB_LOCATION")][HiXParameter(AllowNull = true)] HiXObjectReference locationId, DateTime date, ServiceQueryOptions options)
        {
            // Each ActionParameterInfo carries the parameter name as a string, its declared type
            // and its value. The compiler does not check the name strings against the real
            // parameters, so renaming a parameter means editing its string too. Because the type
            // is given with typeof, locationId, which is marked AllowNull, still records
            // HiXObjectReference when its value is null.
            var actionInfo = new ActionInfo("GetPatientMealGroups", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMealGroups", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMealGroupsResponse", new ActionParameterInfo[] { new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId), new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(actionInfo);
        }


        /// <summary>
        /// The six HiXClassId attributes on patientMenuId are only metadata on the parameter.
        /// Nothing in this method reads them, so the reference is forwarded whatever class it
        /// points to.
        /// </summary>
        public ExchangeObject GetPatientMenu([HiXClassId("NUT_PATMENU")][HiXClassId("NUT_RELATIONMENU")][HiXClassId("NUT_EXTRAMENU")][HiXClassId("NUT_BIRTHDAYMENU")][HiXClassId("NUT_CUSTOMMENU")][HiXClassId("NUT_REGULARMENU")] HiXObjectReference patientMenuId, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("GetPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientMenuId", typeof(HiXObjectReference), patientMenuId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }


        /// <summary>
        /// Dishes, quantities and portions arrive as three separate arguments. This method neither
        /// compares their lengths nor pairs their entries, which leaves any such rule to whatever
        /// handles the ActionInfo.
        /// </summary>
        public ExchangeObject PostPatientMenu([HiXClassId("NUT_PATMENU")][HiXClassId("NUT_RELATIONMENU")][HiXClassId("NUT_EXTRAMENU")][HiXClassId("NUT_BIRTHDAYMENU")][HiXClassId("NUT_CUSTOMMENU")][HiXClassId("NUT_REGULARMENU")] HiXObjectReference patientMenuId, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionTypeCode, [HiXClassId("NUT_MENUTEMPLATE")][HiXParameter(AllowNull = true)] HiXObjectReference menuTemplateId, [HiXClassId("NUT_MEAL")] HiXObjectReference mealMomentId, DateTime date, bool NoMeal, [HiXClassId("NUT_DISH")] HiXCollectionReference dishes, List<double> quantities, [HiXClassId("NUT_PORTION")] HiXCollectionReference portions, [HiXClassId("NUT_MENUTARGETGROUP")][HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, ServiceViewOptions options)
        {
            // The string "NoMeal" keeps its capital letter to match the C# parameter. Eleven
            // entries go into the array in the same order as the signature.
            var actionInfo = new ActionInfo("PostPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/PostPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/PostPatientMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientMenuId", typeof(HiXObjectReference), patientMenuId), new ActionParameterInfo("menuSelectionTypeCode", typeof(HiXObjectReference), menuSelectionTypeCode), new ActionParameterInfo("menuTemplateId", typeof(HiXObjectReference), menuTemplateId), new ActionParameterInfo("mealMomentId", typeof(HiXObjectReference), mealMomentId), new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("NoMeal", typeof(bool), NoMeal), new ActionParameterInfo("dishes", typeof(HiXCollectionReference), dishes), new ActionParameterInfo("quantities", typeof(List<double>), quantities), new ActionParameterInfo("portions", typeof(HiXCollectionReference), portions), new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
            
        }


        public ExchangeObject CreatePatientMenu(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionTypeCode, [HiXClassId("NUT_MEAL")][HiXParameter(AllowNull = true)] HiXObjectReference mealId, [HiXClassId("NUT_MENUTEMPLATE")][HiXParameter(AllowNull = true)] HiXObjectReference menuTemplateId, [HiXClassId("NUT_MENUTARGETGROUP")][HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, [HiXClassId("NUT_RECCURPAT")][HiXParameter(AllowNull = true)] HiXObjectReference recurrencePatternId, ServiceViewOptions options)
        {
            // Here date comes before menuSelectionTypeCode, unlike in PostPatientMenu, and each
            // array follows its own method's signature rather than a shared order. Four of the
            // references are marked AllowNull and are forwarded as null when absent.
            var actionInfo = new ActionInfo("CreatePatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/CreatePatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/CreatePatientMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("menuSelectionTypeCode", typeof(HiXObjectReference), menuSelectionTypeCode), new ActionParameterInfo("mealId", typeof(HiXObjectReference), mealId), new ActionParameterInfo("menuTemplateId", typeof(HiXObjectReference), menuTemplateId), new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId), new ActionParameterInfo("recurrencePatternId", typeof(HiXObjectReference), recurrencePatternId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
            
        }


        /// <summary>
        /// Eight arguments are forwarded. Every HiXObjectReference parameter here is marked
        /// AllowNull, including patientMenuId, which carries no such mark in GetPatientMenu or
        /// PostPatientMenu.
        /// </summary>
        public ExchangeObject GetOrCreatePatientMenu([HiXClassId("NUT_PATMENU")][HiXClassId("NUT_RELATIONMENU")][HiXClassId("NUT_EXTRAMENU")][HiXClassId("NUT_BIRTHDAYMENU")][HiXClassId("NUT_CUSTOMMENU")][HiXClassId("NUT_REGULARMENU")][HiXParameter(AllowNull = true)] HiXObjectReference patientMenuId, [HiXParameter(AllowNull = true)] DateTime date, [HiXClassId("NUT_MENUSELTYPE")][HiXParameter(AllowNull = true)] HiXObjectReference menuSelectionTypeCode, [HiXClassId("NUT_MEAL")][HiXParameter(AllowNull = true)] HiXObjectReference mealId, [HiXClassId("NUT_MENUTEMPLATE")][HiXParameter(AllowNull = true)] HiXObjectReference menuTemplateId, [HiXClassId("NUT_MENUTARGETGROUP")][HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, [HiXClassId("NUT_RECCURPAT")][HiXParameter(AllowNull = true)] HiXObjectReference recurrencePatternId, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("GetOrCreatePatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetOrCreatePatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetOrCreatePatientMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientMenuId", typeof(HiXObjectReference), patientMenuId), new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("menuSelectionTypeCode", typeof(HiXObjectReference), menuSelectionTypeCode), new ActionParameterInfo("mealId", typeof(HiXObjectReference), mealId), new ActionParameterInfo("menuTemplateId", typeof(HiXObjectReference), menuTemplateId), new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId), new ActionParameterInfo("recurrencePatternId", typeof(HiXObjectReference), recurrencePatternId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
            
        }


        /// <summary>
        /// The selection type is named menuSelectionTypeId here but menuSelectionTypeCode in other
        /// methods. The string in the array follows this method's own parameter name, so the two
        /// spellings reach the work function unchanged.
        /// </summary>
        public ExchangeCollection GetPatientMenus(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionTypeId, [HiXClassId("NUT_MENUTARGETGROUP")][HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetPatientMenus", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenus", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenusResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("menuSelectionTypeId", typeof(HiXObjectReference), menuSelectionTypeId), new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(actionInfo);
            
        }


        /// <summary>
        /// GetMealMoments and GetAllMealMoments take the same arguments and build the same arrays.
        /// They differ only in the operation name and the two action URIs, so any difference in
        /// result comes from how the work function treats those strings.
        /// </summary>
        public ExchangeCollection GetMealMoments(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP")][HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetMealMoments", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetMealMoments", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetMealMomentsResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(actionInfo);
            
        }


        public ExchangeCollection GetAllMealMoments(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP")][HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetAllMealMoments", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetAllMealMoments", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetAllMealMomentsResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(actionInfo);
            
        }


        /// <summary>
        /// Both the parameter and its string are "DishId" with a capital D. That single reference
        /// is forwarded together with the view options.
        /// </summary>
        public ExchangeObject GetDish([HiXClassId("NUT_DISH")] HiXObjectReference DishId, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("GetDish", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetDish", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetDishResponse", new ActionParameterInfo[] { new ActionParameterInfo("DishId", typeof(HiXObjectReference), DishId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }


        /// <summary>
        /// Returns a single ExchangeObject for one date, an optional target group and a required
        /// meal moment. If the work function returns null, the cast passes it back as null.
        /// </summary>
        public ExchangeObject GetPatientMenuByMealMoment(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP")][HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, [HiXClassId("NUT_MEAL")] HiXObjectReference mealMomentId, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("GetPatientMenuByMealMoment", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenuByMealMoment", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenuByMealMomentResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId), new ActionParameterInfo("mealMomentId", typeof(HiXObjectReference), mealMomentId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
            
        }


        /// <summary>
        /// Unlike the other patient-menu methods, patientMenuId here carries only the
        /// NUT_REGULARMENU class id. None of the four references in this signature is marked
        /// AllowNull.
        /// </summary>
        public ExchangeObject GetPatientMenuWithAppliedDefaultMenu([HiXClassId("NUT_REGULARMENU")] HiXObjectReference patientMenuId, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionTypeCode, [HiXClassId("NUT_MEAL")] HiXObjectReference mealMomentId, [HiXClassId("NUT_FIXEDMENU")] HiXObjectReference fixedMenuId, DateTime date, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("GetPatientMenuWithAppliedDefaultMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenuWithAppliedDefaultMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMenuWithAppliedDefaultMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientMenuId", typeof(HiXObjectReference), patientMenuId), new ActionParameterInfo("menuSelectionTypeCode", typeof(HiXObjectReference), menuSelectionTypeCode), new ActionParameterInfo("mealMomentId", typeof(HiXObjectReference), mealMomentId), new ActionParameterInfo("fixedMenuId", typeof(HiXObjectReference), fixedMenuId), new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
            
        }


        /// <summary>
        /// Takes ServiceQueryOptions but declares a single ExchangeObject result. The typeof passed
        /// to ActionInfo and the cast below both name ExchangeObject, and they have to change
        /// together if the return type changes.
        /// </summary>
        public ExchangeObject GetPatientMealGroup(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP")][HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetPatientMealGroup", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMealGroup", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/GetPatientMealGroupResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("menuTargetGroupId", typeof(HiXObjectReference), menuTargetGroupId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
            
        }


        public bool DeletePatientMenu([HiXClassId("NUT_PATMENU")][HiXClassId("NUT_RELATIONMENU")][HiXClassId("NUT_EXTRAMENU")][HiXClassId("NUT_BIRTHDAYMENU")][HiXClassId("NUT_CUSTOMMENU")][HiXClassId("NUT_REGULARMENU")] HiXObjectReference patientMenuId)
        {
            // The last ActionInfo argument is false here, where every other method passes null,
            // and it sits next to a bool result type rather than a reference type.
            var actionInfo = new ActionInfo("DeletePatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/DeletePatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuService/DeletePatientMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientMenuId", typeof(HiXObjectReference), patientMenuId) }, typeof(bool), false);
            // Unboxing to bool throws NullReferenceException when the work function returns null,
            // and InvalidCastException when it returns anything other than a boxed bool. So for
            // this operation the work function must always produce a bool.
            return (bool)_workFunc(actionInfo);
        }
    }
}
