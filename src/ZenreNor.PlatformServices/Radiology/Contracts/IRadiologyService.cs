/*
 * Declares a service contract for reading radiology and function procedures, examinations,
 * request-tree nodes and function requests, and for creating and updating function requests.
 * Collection reads take ServiceQueryOptions and return an ExchangeCollection. Single-object reads
 * take ServiceViewOptions and return an ExchangeObject. Updates return an
 * ExchangeObjectWithStatus<PostObjectStatus>. HiXClassId attributes on parameters and return
 * values state which class ids a reference or result may carry, every operation is marked
 * HiXPatientRequired, and the contract itself holds no state.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Radiology.Contracts {
	/// <summary>
	/// The Namespace value is part of the contract's identity on the wire, so changing it changes
	/// the contract that existing clients were generated against.
	/// </summary>
	[ServiceContract( Namespace = "http://schemas.vendor.example/platformservices/servicecontract" )]
	public interface IRadiologyService {
		/// <summary>
		/// Has the same parameter and return shape as GetPatientNotDeletedRadiologyProcedures; the
		/// two differ only by operation name.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTVERR" )]
		[HiXPatientRequired]
		ExchangeCollection GetRadiologyProcedures( int delayInNumbersOfDays, ServiceQueryOptions options );

		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTVERR" )]
		[HiXPatientRequired]
		ExchangeCollection GetPatientNotDeletedRadiologyProcedures( int delayInNumberOfDays, ServiceQueryOptions options );

		/// <summary>
		/// The departments argument is a collection reference tagged with the FUNCTIE_FUNCAFD
		/// class, unlike the single object references used elsewhere in this contract.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTVERR" )]
		[HiXPatientRequired]
		ExchangeCollection GetFunctionProcedures( int delayInNumberOfDays, [HiXClassId( "FUNCTIE_FUNCAFD" )] HiXCollectionReference functionDepartments, ServiceQueryOptions options );

		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTVERR" )]
		[HiXPatientRequired]
		ExchangeCollection GetPatientNotDeletedFunctionProcedures( int delayInNumberOfDays, [HiXClassId( "FUNCTIE_FUNCAFD" )] HiXCollectionReference functionDepartments, ServiceQueryOptions options );

		/// <summary>
		/// Only this getter and GetRadiologyExamination carry ClientRegistryRegisterGetMethod;
		/// their WithDelay counterparts do not.
		/// </summary>
		[OperationContract]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId( "RONTGEN_RONTVERR" )]
		[HiXPatientRequired]
		ExchangeObject GetRadiologyProcedure( [HiXClassId( "RONTGEN_RONTVERR" )] HiXObjectReference procedureId, ServiceViewOptions options );

		[OperationContract]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId( "RONTGEN_RONTGEN" )]
		[HiXPatientRequired]
		ExchangeObject GetRadiologyExamination( [HiXClassId( "RONTGEN_RONTGEN" )] HiXObjectReference examinationId, ServiceViewOptions options );

		/// <summary>
		/// Same procedure lookup as GetRadiologyProcedure with an added day count, and without the
		/// client-registry attribute.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTVERR" )]
		[HiXPatientRequired]
		ExchangeObject GetRadiologyProcedureWithDelay( [HiXClassId( "RONTGEN_RONTVERR" )] HiXObjectReference procedureId, int delayInNumbersOfDays, ServiceViewOptions options );

		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTGEN" )]
		[HiXPatientRequired]
		ExchangeObject GetRadiologyExaminationWithDelay( [HiXClassId( "RONTGEN_RONTGEN" )] HiXObjectReference examinationId, int delayInNumbersOfDays, ServiceViewOptions options );

		/// <summary>
		/// Takes a procedure-class reference but returns an examination-class object.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTGEN" )]
		[HiXPatientRequired]
		ExchangeObject GetRadiologyExaminationForProcedure( [HiXClassId( "RONTGEN_RONTVERR" )] HiXObjectReference procedureId, ServiceViewOptions options );

		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTGEN" )]
		[HiXPatientRequired]
		ExchangeObject GetRadiologyExaminationForProcedureWithDelay( [HiXClassId( "RONTGEN_RONTVERR" )] HiXObjectReference procedureId, int delayInNumbersOfDays, ServiceViewOptions options );

		/// <summary>
		/// The function variants are tagged with the same RONTGEN_RONTVERR and RONTGEN_RONTGEN
		/// class ids as the radiology ones, so their inputs and results share those classes.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTVERR" )]
		[HiXPatientRequired]
		ExchangeObject GetFunctionProcedureWithDelay( [HiXClassId( "RONTGEN_RONTVERR" )] HiXObjectReference procedureId, int delayInNumbersOfDays, ServiceViewOptions options );

		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTGEN" )]
		[HiXPatientRequired]
		ExchangeObject GetFunctionExaminationWithDelay( [HiXClassId( "RONTGEN_RONTGEN" )] HiXObjectReference examinationId, int delayInNumbersOfDays, ServiceViewOptions options );

		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTGEN" )]
		[HiXPatientRequired]
		ExchangeObject GetFunctionExaminationForProcedure( [HiXClassId( "RONTGEN_RONTVERR" )] HiXObjectReference procedureId, ServiceViewOptions options );

		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTGEN" )]
		[HiXPatientRequired]
		ExchangeObject GetFunctionExaminationForProcedureWithDelay( [HiXClassId( "RONTGEN_RONTVERR" )] HiXObjectReference procedureId, int delayInNumbersOfDays, ServiceViewOptions options );

		/// <summary>
		/// Returns UNIBOOM_NODE objects, which is the class
		/// GetRequestTreeSubNodesFromRootNodeForFunctionDefinition accepts as its node id, so a
		/// caller can start at these roots and then descend.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "UNIBOOM_NODE" )]
		[HiXPatientRequired]
		ExchangeCollection GetRequestTreeRootNodesForFunctionDefinition( [HiXClassId( "RONTGEN_RONTAADF" )] HiXObjectReference functionDefinitionId, ServiceQueryOptions options );

		/// <summary>
		/// Needs both the function definition and a node from that definition's tree.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "UNIBOOM_NODE" )]
		[HiXPatientRequired]
		ExchangeCollection GetRequestTreeSubNodesFromRootNodeForFunctionDefinition( [HiXClassId( "RONTGEN_RONTAADF" )] HiXObjectReference functionDefinitionId, [HiXClassId( "UNIBOOM_NODE" )] HiXObjectReference requestTreeNodeId, ServiceQueryOptions options );

		/// <summary>
		/// Two return attributes mean the result may be of either the RONTGEN_RONTAANV class or its
		/// draft class, and the id may be of either class as well.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTAANV" )]
		[return: HiXClassId( "RONTGEN_ROAANV_DFT" )]
		[HiXPatientRequired]
		ExchangeObject GetFunctionRequest( [HiXClassId( "RONTGEN_RONTAANV" )] [HiXClassId( "RONTGEN_ROAANV_DFT" )] HiXObjectReference functionRequestId,
			ServiceViewOptions viewOptions );

		/// <summary>
		/// Accepts the same two id classes as GetFunctionRequest.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTLOC" )]
		[HiXPatientRequired]
		ExchangeCollection GetFunctionRequestLocationLookup( [HiXClassId( "RONTGEN_RONTAANV" )] [HiXClassId( "RONTGEN_ROAANV_DFT" )] HiXObjectReference functionRequestId,
			ServiceQueryOptions queryOptions );

		/// <summary>
		/// Returns items in either the RONTGEN_RONTAAIH class or the RONTGEN_ROAAIH_DFT class, for
		/// a request id of either request class.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTAAIH" )]
		[return: HiXClassId( "RONTGEN_ROAAIH_DFT" )]
		[HiXPatientRequired]
		ExchangeCollection GetFunctionRequestItemsForFunctionRequest(
			[HiXClassId( "RONTGEN_RONTAANV" )] [HiXClassId( "RONTGEN_ROAANV_DFT" )]
			HiXObjectReference functionRequestId, ServiceQueryOptions queryOptions );

		/// <summary>
		/// Accepts either request class, unlike UpdateDraftFunctionRequestWithContentItems, which
		/// is restricted to the draft class.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTAANV" )]
		[return: HiXClassId( "RONTGEN_ROAANV_DFT" )]
		[HiXPatientRequired]
		ExchangeObjectWithStatus<PostObjectStatus> UpdateFunctionRequest( [HiXClassId( "RONTGEN_RONTAANV" )] [HiXClassId( "RONTGEN_ROAANV_DFT" )]
			HiXObjectReference functionRequestId, PostValues postValues, ServiceViewOptions viewOptions );
		
		/// <summary>
		/// Returns only the draft class, so its result fits the id that
		/// UpdateDraftFunctionRequestWithContentItems accepts. The workflow id may be of either
		/// ORDERCOM_ORDER class.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "RONTGEN_ROAANV_DFT" )]
		[HiXPatientRequired]
		ExchangeObject AddDraftFunctionRequest( [HiXClassId( "RONTGEN_RONTAADF" )] HiXObjectReference functionRequestDefinitionId, [HiXClassId( "ORDERCOM_ORDER" )] [HiXClassId( "ORDERCOM_ORDER_DFT" )] HiXObjectReference workflowId,
			ServiceViewOptions viewOptions );

		/// <summary>
		/// Takes no object reference, only query options, yet it is still marked HiXPatientRequired
		/// like every other operation here.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTVERR" )]
		[HiXPatientRequired]
		ExchangeCollection GetFunctionalExaminations( ServiceQueryOptions options );

		/// <summary>
		/// Extends UpdateFunctionRequest with an UpdateContentItems argument that is passed
		/// alongside the post values.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "RONTGEN_RONTAANV" )]
		[return: HiXClassId( "RONTGEN_ROAANV_DFT" )]
		[HiXPatientRequired]
		ExchangeObjectWithStatus<PostObjectStatus> UpdateFunctionRequestWithContentItems(
			[HiXClassId( "RONTGEN_RONTAANV" )] [HiXClassId( "RONTGEN_ROAANV_DFT" )] HiXObjectReference functionRequestId, UpdateContentItems updateContentItems, PostValues postValues,
			ServiceViewOptions viewOptions );

		/// <summary>
		/// Same shape as UpdateFunctionRequestWithContentItems, but both the id and the result are
		/// limited to the RONTGEN_ROAANV_DFT class.
		/// </summary>
		[OperationContract]
		[return: HiXClassId( "RONTGEN_ROAANV_DFT" )]
		[HiXPatientRequired]
		ExchangeObjectWithStatus<PostObjectStatus> UpdateDraftFunctionRequestWithContentItems( [HiXClassId( "RONTGEN_ROAANV_DFT" )] HiXObjectReference functionRequestId, UpdateContentItems updateContentItems, PostValues postValues, ServiceViewOptions viewOptions );
	}
}
