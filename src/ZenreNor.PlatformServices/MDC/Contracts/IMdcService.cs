using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.PlatformServices.MDC.Contracts
{
[ServiceContract( Namespace="http://schemas.zenrenor.com/platformservices/servicecontract" )]
   public interface IMdcService
   {
      [OperationContract]
      [HiXPatientRequired(HiXPatientRequiredType.Optional)]
      [return: HiXClassId("MDC_REGISTRATION")]
      ExchangeCollection GetMyMdcRegistrations(DateTime fromDate, DateTime toDate, [HiXClassId("MDC_DEFINITION")]HiXCollectionReference mdcDefinitionIds, [HiXClassId("CSZISLIB_LOCCODE")]HiXCollectionReference locationIds, ServiceQueryOptions options);
      
      [OperationContract]
      [return: HiXClassId("MDC_PATFILTERINPUT")]
      ExchangeObject GetMdcRegistrationsFilterData(ServiceQueryOptions options);
      
      [OperationContract]
      [HiXPatientRequired]
      [return: HiXClassId("MDC_REGISTRATION")]
      ExchangeCollection GetPatientMdcRegistrations([HiXClassId("MDC_DEFINITION")]HiXCollectionReference mdcDefinitionIds, ServiceQueryOptions options);
      
      [OperationContract]
      [HiXPatientRequired]
      [return: HiXClassId("MDC_ANSWERSET")]
      ExchangeCollection GetMdcRegistrationAnswerSets([HiXClassId("MDC_REGISTRATION")]HiXObjectReference mdcRegistrationId, ServiceQueryOptions options);
      
      [OperationContract]
      [HiXPatientRequired]
      [return: HiXClassId("MDC_REGISTRATION")]
      ExchangeObject GetMdcRegistration([HiXClassId("MDC_REGISTRATION")]HiXObjectReference mdcRegistrationId, ServiceQueryOptions options);
      
      [OperationContract]
      [HiXPatientRequired]
      bool AddMdcRegistrationPreparationAnswerSet([HiXClassId("MDC_REGISTRATION")]HiXObjectReference mdcRegistrationId, [HiXClassId("VRLIJST_LSTOPSLG")]HiXObjectReference answerSetId);
      
      [OperationContract]
      [HiXPatientRequired]
      bool CanAddMdcAnswerSet([HiXClassId("MDC_REGISTRATION")]HiXObjectReference mdcRegistrationId);
   } ;
}
