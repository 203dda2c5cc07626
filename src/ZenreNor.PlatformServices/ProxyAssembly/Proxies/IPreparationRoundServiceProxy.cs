namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ZenreNor.PlatformServices.Shared.Data;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using ZenreNor.PlatformServices.Nutrition.Contracts;

    /// <summary>
    /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
    /// </summary>
    public sealed class IPreparationRoundServiceProxy : IPreparationRoundService, IServiceProxy
    {
        /// <summary>
        /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
        /// </summary>
        private readonly System.Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
        /// </summary>
        private readonly System.Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;
        /// <summary>
        /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
          // The returned delegate is the static NewProxy method, so a factory can build this proxy
          // from the two transport functions without referencing the constructor.
          return NewProxy;
        }

        /// <summary>
        /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
          // Both functions are stored as given; neither is checked for null here, so a null work
          // function only fails when an operation is called.
          return new IPreparationRoundServiceProxy(workFunc, workAsyncFunc);
        }
        /// <summary>
        /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
        /// </summary>
        public IPreparationRoundServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
          // Only the synchronous function is used by the operations shown; the asynchronous one is
          // kept but never called in this class.
          this._workFunc=workFunc;
          this._workAsyncFunc=workAsyncFunc;
        }

        /// <summary>
        /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
        /// </summary>
        public ExchangeCollection GetPreparationRoundLookUp([HiXClassIdAttribute("NUT_REGULARMENU")][HiXClassIdAttribute("NUT_RELATIONMENU")][HiXClassIdAttribute("NUT_EXTRAMENU")][HiXClassIdAttribute("NUT_CUSTOMMENU")][HiXClassIdAttribute("NUT_BIRTHDAYMENU")]  HiXObjectReference patientMenu, ServiceQueryOptions options)
        {
          // The action name, request address and response address must match the service contract
          // exactly, since the transport routes the call by them; the response address is the
          // request address with "Response" appended.
          ActionInfo actionInfo=new ActionInfo("GetPreparationRoundLookUp", "http://schemas.zenrenor.com/platformservices/servicecontract/IPreparationRoundService/GetPreparationRoundLookUp", "http://schemas.zenrenor.com/platformservices/servicecontract/IPreparationRoundService/GetPreparationRoundLookUpResponse"
            , new ActionParameterInfo[] {
                new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu)
              , new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              }
            , typeof(ExchangeCollection)
            , null
            );
          // The cast assumes the transport returns an ExchangeCollection or null; any other object
          // type throws InvalidCastException here rather than inside the transport.
          return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
        /// </summary>
        public ExchangeCollection GetPreparationRoundLookUpForNewPatientMenu(System.DateTime date, [HiXClassIdAttribute("NUT_MENUSELTYPE")]  HiXObjectReference menuSelectionType, [HiXParameter(true)][HiXClassIdAttribute("NUT_MENUTARGETGROUP")][HiXClassIdAttribute(ClassId="NUT_MENUTARGETGROUP")]  HiXObjectReference menuTargetGroup, [HiXParameter(true)][HiXClassIdAttribute("NUT_MEAL")][HiXClassIdAttribute(ClassId="NUT_MEAL")]  HiXObjectReference mealMoment, [HiXParameter(true)][HiXClassIdAttribute("NUT_MENUTEMPLATE")]  HiXObjectReference menuTemplate, [HiXParameter(true)][HiXClassIdAttribute("NUT_RECCURPAT")]  HiXObjectReference recurrencePattern, ServiceQueryOptions options)
        {
          // Parameters are passed by name and in declaration order, and the date is sent as a
          // DateTime value, so renaming or reordering an entry changes the message the transport
          // builds.
          ActionInfo actionInfo=new ActionInfo("GetPreparationRoundLookUpForNewPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPreparationRoundService/GetPreparationRoundLookUpForNewPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPreparationRoundService/GetPreparationRoundLookUpForNewPatientMenuResponse"
            , new ActionParameterInfo[] {
                new ActionParameterInfo("date", typeof(System.DateTime), date)
              , new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType)
              , new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup)
              , new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment)
              , new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate)
              , new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern)
              , new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              }
            , typeof(ExchangeCollection)
            , null
            );
          // Parameters marked HiXParameter(true) are forwarded even when null; this method passes
          // every argument through unchanged and leaves validation to the transport.
          return (ExchangeCollection)this._workFunc(actionInfo);
        }
    }
}
