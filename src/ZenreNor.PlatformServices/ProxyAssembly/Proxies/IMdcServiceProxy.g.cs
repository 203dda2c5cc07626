using ZenreNor.PlatformServices.MDC.Contracts;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
   public sealed class IMdcServiceProxy : IMdcService, IServiceProxy {
      private readonly Func<ActionInfo, object> _workFunc ;
      private readonly Func<ActionInfo, Task<object>> _workAsyncFunc ;
      
      public static CreateServiceProxyDelegate NewProxyDelegate( )
      {
         return NewProxy ;
      }

      public static IServiceProxy NewProxy( Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc )
      {
         return new IMdcServiceProxy ( workFunc, workAsyncFunc ) ;
      }

      public IMdcServiceProxy( Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc )
      {
         _workFunc = workFunc ;
         _workAsyncFunc = workAsyncFunc ;
      }
      
      public ExchangeCollection GetMyMdcRegistrations( DateTime fromDate, DateTime toDate, [HiXClassId( "MDC_DEFINITION" )] HiXCollectionReference mdcDefinitionIds, [HiXClassId( "CSZISLIB_LOCCODE" )] HiXCollectionReference locationIds, ServiceQueryOptions options )
      {
         var ao = new ActionInfo ( "GetMyMdcRegistrations", @"http://schemas.zenrenor.com/platformservices/servicecontract/IMdcService/GetMyMdcRegistrations", @"http://schemas.zenrenor.com/platformservices/servicecontract/IMdcService/GetMyMdcRegistrationsResponse", new ActionParameterInfo[] {new ActionParameterInfo ( "fromDate", typeof ( DateTime ), fromDate ), new ActionParameterInfo ( "toDate", typeof ( DateTime ), toDate ), new ActionParameterInfo ( "mdcDefinitionIds", typeof ( HiXCollectionReference ), mdcDefinitionIds ), new ActionParameterInfo ( "locationIds", typeof ( HiXCollectionReference ), locationIds ), new ActionParameterInfo ( "options", typeof ( ServiceQueryOptions ), options ) }, typeof ( ExchangeCollection ), null ) ;
         
         return (ExchangeCollection)_workFunc( ao ) ;
      }
      
      public ExchangeObject GetMdcRegistrationsFilterData( ServiceQueryOptions options )
      {
         var ao = new ActionInfo ( "GetMdcRegistrationsFilterData", @"http://schemas.zenrenor.com/platformservices/servicecontract/IMdcService/GetMdcRegistrationsFilterData", @"http://schemas.zenrenor.com/platformservices/servicecontract/IMdcService/GetMdcRegistrationsFilterDataResponse", new ActionParameterInfo[] {new ActionParameterInfo ( "options", typeof ( ServiceQueryOptions ), options ) }, typeof ( ExchangeObject ), null ) ;
         
         return (ExchangeObject)_workFunc( ao ) ;
      }
      
      public ExchangeCollection GetPatientMdcRegistrations( [HiXClassId( "MDC_DEFINITION" )] HiXCollectionReference mdcDefinitionIds, ServiceQueryOptions options )
      {
         var ao = new ActionInfo ( "GetPatientMdcRegistrations", @"http://schemas.zenrenor.com/platformservices/servicecontract/IMdcService/GetPatientMdcRegistrations", @"http://schemas.zenrenor.com/platformservices/servicecontract/IMdcService/GetPatientMdcRegistrationsResponse", new ActionParameterInfo[] {new ActionParameterInfo ( "mdcDefinitionIds", typeof ( HiXCollectionReference ), mdcDefinitionIds ), new ActionParameterInfo ( "options", typeof ( ServiceQueryOptions ), options ) }, typeof ( ExchangeCollection ), null ) ;
         
         return (ExchangeCollection)_workFunc( ao ) ;
      }
      
      public ExchangeCollection GetMdcRegistrationAnswerSets( [HiXClassId( "MDC_REGISTRATION" )] HiXObjectReference mdcRegistrationId, ServiceQueryOptions options )
      {
         var ao = new ActionInfo ( "GetMdcRegistrationAnswerSets", @"http://schemas.zenrenor.com/platformservices/servicecontract/IMdcService/GetMdcRegistrationAnswerSets", @"http://schemas.zenrenor.com/platformservices/servicecontract/IMdcService/GetMdcRegistrationAnswerSetsResponse", new ActionParameterInfo[] {new ActionParameterInfo ( "mdcRegistrationId", typeof ( HiXObjectReference ), mdcRegistrationId ), new ActionParameterInfo ( "options", typeof ( ServiceQueryOptions ), options ) }, typeof ( ExchangeCollection ), null ) ;
         
         return (ExchangeCollection)_workFunc( ao ) ;
      }
      
      public ExchangeObject GetMdcRegistration( [HiXClassId( "MDC_REGISTRATION" )] HiXObjectReference mdcRegistrationId, ServiceQueryOptions options )
      {
         var ao = new ActionInfo ( "GetMdcRegistration", @"http://schemas.zenrenor.com/platformservices/servicecontract/IMdcService/GetMdcRegistration", @"http://schemas.zenrenor.com/platformservices/servicecontract/IMdcService/GetMdcRegistrationResponse", new ActionParameterInfo[] {new ActionParameterInfo ( "mdcRegistrationId", typeof ( HiXObjectReference ), mdcRegistrationId ), new ActionParameterInfo ( "options", typeof ( ServiceQueryOptions ), options ) }, typeof ( ExchangeObject ), null ) ;
         
         return (ExchangeObject)_workFunc( ao ) ;
      }
      
      public bool AddMdcRegistrationPreparationAnswerSet( [HiXClassId( "MDC_REGISTRATION" )] HiXObjectReference mdcRegistrationId, [HiXClassId( "VRLIJST_LSTOPSLG" )] HiXObjectReference answerSetId )
      {
         var ao = new ActionInfo ( "AddMdcRegistrationPreparationAnswerSet", @"http://schemas.zenrenor.com/platformservices/servicecontract/IMdcService/AddMdcRegistrationPreparationAnswerSet", @"http://schemas.zenrenor.com/platformservices/servicecontract/IMdcService/AddMdcRegistrationPreparationAnswerSetResponse", new ActionParameterInfo[] {new ActionParameterInfo ( "mdcRegistrationId", typeof ( HiXObjectReference ), mdcRegistrationId ), new ActionParameterInfo ( "answerSetId", typeof ( HiXObjectReference ), answerSetId ) }, typeof ( bool ), default(bool) ) ;
         
         return (bool)_workFunc( ao ) ;
      }
      
      public bool CanAddMdcAnswerSet( [HiXClassId( "MDC_REGISTRATION" )] HiXObjectReference mdcRegistrationId )
      {
         var ao = new ActionInfo ( "CanAddMdcAnswerSet", @"http://schemas.zenrenor.com/platformservices/servicecontract/IMdcService/CanAddMdcAnswerSet", @"http://schemas.zenrenor.com/platformservices/servicecontract/IMdcService/CanAddMdcAnswerSetResponse", new ActionParameterInfo[] {new ActionParameterInfo ( "mdcRegistrationId", typeof ( HiXObjectReference ), mdcRegistrationId ) }, typeof ( bool ), default(bool) ) ;
         
         return (bool)_workFunc( ao ) ;
      }
   }
}
