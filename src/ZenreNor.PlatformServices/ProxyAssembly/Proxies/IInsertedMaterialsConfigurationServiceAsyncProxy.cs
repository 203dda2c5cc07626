using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

// THIS FILE IS GENERATED. CHANGES WILL BE OVERWRITTEN.

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>Provides interaction with the <see cref="IInsertedMaterialsConfigurationServiceAsync"/> service</summary>
	public sealed class IInsertedMaterialsConfigurationServiceAsyncProxy : IInsertedMaterialsConfigurationServiceAsync, IServiceProxy
	{
        /// <summary>Gets a delegate that creates a new instance of the <see cref="IInsertedMaterialsConfigurationServiceAsyncProxy"/> class</summary>
        /// <returns>Returns a delegate that creates a new instance of the <see cref="IInsertedMaterialsConfigurationServiceAsyncProxy"/> class</returns>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			// Returning the method group lets a factory create this proxy from the shared delegate
			// shape; each call gives a new instance.
			return NewProxy;
		}
		
        /// <summary>Initializes a new instance of the <see cref="IInsertedMaterialsConfigurationServiceAsyncProxy"/> class</summary>
        /// <param name="workFunc">Work function</param>
        /// <param name="workAsyncFunc">Work async function</param>
        /// <returns>Returns a new instance of the <see cref="IInsertedMaterialsConfigurationServiceAsyncProxy"/> class</returns>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			// The work functions are passed through unchanged, so all proxies built from the same
			// pair send their calls down the same route.
			return new IInsertedMaterialsConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
		}
		
        /// <summary>Initializes a new instance of the <see cref="IInsertedMaterialsConfigurationServiceAsyncProxy"/> class</summary>
        /// <param name="workFunc">Work function</param>
        /// <param name="workAsyncFunc">Work async function</param>
		public IInsertedMaterialsConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			// The synchronous work function is stored but never called by any method here.
			_workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
		}

        ///<summary>Returns a collection of inserted material definitions based on the provided lookup arguments.</summary>
		///<param name="inputTemplateIds">The optional list of input template ids. This filters the source material collection on inserted materials which exactly match these input templates.</param>
		///<param name="administrationTypeIds">The optional list of administration type ids.  This filters the source material collection on inserted materials which match any of these administration types.</param>
		///<param name="options">The service options will be used to limit the set of rows returned.</param>
        ///<returns>Returns result of <see cref="IInsertedMaterialsConfigurationServiceAsync.GetInsertedMaterialDefinitionsAsync"/></returns>
        ///<exception cref="WebServiceException">If any error occured in the webservice</exception>
        public async Task<ExchangeCollection> GetInsertedMaterialDefinitionsAsync([HiXClassId("METINGEN_INVSJABL")] [HiXParameter(AllowNull = true)]HiXCollectionReference inputTemplateIds, [HiXClassId("METINGEN_TOEDIENSRT")] [HiXParameter(AllowNull = true)]HiXCollectionReference administrationTypeIds, ServiceQueryOptions options)
        {
            // The two filter collections are marked AllowNull. A null is passed on as a null
            // parameter value, with no substitute such as an empty collection.
            ActionInfo actionInfo = new ActionInfo(nameof(GetInsertedMaterialDefinitionsAsync), "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsConfigurationService/GetInsertedMaterialDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsConfigurationService/GetInsertedMaterialDefinitionsResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo(nameof(inputTemplateIds), typeof(HiXCollectionReference), inputTemplateIds),
                    new ActionParameterInfo(nameof(administrationTypeIds), typeof(HiXCollectionReference), administrationTypeIds),
                    new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options),
                }, typeof(ExchangeCollection), null);

            // The service reports failures through the work function as WebServiceException. An
            // unexpected result type instead fails with InvalidCastException at this cast.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        ///<summary>Returns a collection of inserted material definitions based on the provided lookup arguments starting from a source collection of materials.</summary>
		///<param name="sourceMaterials">The source material collection which is filtered to produce the return result.</param>
		///<param name="inputTemplateIds">The optional list of input template ids. This filters the source material collection on inserted materials which exactly match these input templates.</param>
		///<param name="administrationTypeIds">The optional list of administration type ids.  This filters the source material collection on inserted materials which match any of these administration types.</param>
		///<param name="options">The service options will be used to limit the set of rows returned.</param>
        ///<returns>Returns result of <see cref="IInsertedMaterialsConfigurationServiceAsync.GetFilteredMaterialDefinitionsFromSourceCollectionAsync"/></returns>
        ///<exception cref="WebServiceException">If any error occured in the webservice</exception>
        public async Task<ExchangeCollection> GetFilteredMaterialDefinitionsFromSourceCollectionAsync([HiXClassId("METINGEN_INGBEMAT")]HiXCollectionReference sourceMaterials, [HiXClassId("METINGEN_INVSJABL")] [HiXParameter(AllowNull = true)]HiXCollectionReference inputTemplateIds, [HiXClassId("METINGEN_TOEDIENSRT")] [HiXParameter(AllowNull = true)]HiXCollectionReference administrationTypeIds, ServiceQueryOptions options)
        {
            // The parameter order in this array follows the method signature. sourceMaterials has
            // no AllowNull attribute, unlike the two filters that follow it.
            ActionInfo actionInfo = new ActionInfo(nameof(GetFilteredMaterialDefinitionsFromSourceCollectionAsync), "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsConfigurationService/GetFilteredMaterialDefinitionsFromSourceCollection", "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsConfigurationService/GetFilteredMaterialDefinitionsFromSourceCollectionResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo(nameof(sourceMaterials), typeof(HiXCollectionReference), sourceMaterials),
                    new ActionParameterInfo(nameof(inputTemplateIds), typeof(HiXCollectionReference), inputTemplateIds),
                    new ActionParameterInfo(nameof(administrationTypeIds), typeof(HiXCollectionReference), administrationTypeIds),
                    new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options),
                }, typeof(ExchangeCollection), null);

            // ConfigureAwait(false) lets the continuation run on any thread, so it does not need
            // the caller's synchronization context.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        ///<summary>Returns a collection of inserted material definitions available for the current session for the currently logged in physician based on the provided lookup arguments.</summary>
		///<param name="options">The service options will be used to limit the set of rows returned.</param>
        ///<returns>Returns result of <see cref="IInsertedMaterialsConfigurationServiceAsync.GetMyInsertedMaterialDefinitionsAsync"/></returns>
        ///<exception cref="WebServiceException">If any error occured in the webservice</exception>
        public async Task<ExchangeCollection> GetMyInsertedMaterialDefinitionsAsync(ServiceQueryOptions options)
        {
            // Only the options are sent. The session and physician that the results depend on are
            // not parameters here.
            ActionInfo actionInfo = new ActionInfo(nameof(GetMyInsertedMaterialDefinitionsAsync), "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsConfigurationService/GetMyInsertedMaterialDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsConfigurationService/GetMyInsertedMaterialDefinitionsResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options),
                }, typeof(ExchangeCollection), null);

            // A null result from the work function casts to a null collection without an error.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #region Private members

        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        #endregion
	}
}
