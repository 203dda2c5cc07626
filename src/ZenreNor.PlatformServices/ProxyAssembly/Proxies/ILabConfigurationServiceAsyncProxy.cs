using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Lab.Contracts;
using ZenreNor.PlatformServices.Lab.Contracts.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Proxy that forwards lab configuration requests as actions to a work function.
    /// </summary>
    public sealed class ILabConfigurationServiceAsyncProxy : ILabConfigurationServiceAsync, IServiceProxy
    {
        /// <summary>
        /// Kept for the synchronous path. None of the operations in this class call it.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Every operation in this class packs its call into an ActionInfo and awaits this
        /// function. The function alone decides how the call is carried out, and its returned
        /// object must match the result type declared in the ActionInfo.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // This wraps NewProxy in a CreateServiceProxyDelegate so a factory can build this
            // proxy without naming the class. The explicit cast repeats the type already
            // constructed and changes nothing.
            return (CreateServiceProxyDelegate) new CreateServiceProxyDelegate(ILabConfigurationServiceAsyncProxy.NewProxy);
        }

        /// <summary>
        /// This is the factory entry point behind NewProxyDelegate. Its parameter list must keep
        /// matching CreateServiceProxyDelegate, or the method group conversion above stops
        /// compiling.
        /// </summary>
        public static IServiceProxy NewProxy(
          Func<ActionInfo, object> workFunc,
          Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return (IServiceProxy) new ILabConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Both handlers are stored as given, with no null check. A null async handler fails only
        /// when an operation is first called, as a NullReferenceException thrown from inside that
        /// operation's task.
        /// </summary>
        public ILabConfigurationServiceAsyncProxy(
          Func<ActionInfo, object> workFunc,
          Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Gets the lab template settings for the provided subject object.
        /// </summary>
        /// <param name="labTemplate">A reference to a <code>LAB_SJABLO</code> instance from which labrequest information should be retrieved.</param>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>An object containing the lab request settings for the provided subject object.</returns>
        public async Task<ExchangeObject> GetLabTemplateAsync([HiXClassId("LAB_SJABLO")] HiXObjectReference labTemplate, ServiceViewOptions options)
        {
            // The parameter name is written as the literal "labTemplate" where the other methods
            // use nameof. It still equals the C# parameter name, so renaming the parameter would
            // not update it. The action name, request URI and response URI must stay in step: all
            // three end in the same operation name, and only the action name keeps the Async
            // suffix.
            ActionInfo action = new ActionInfo("GetLabTemplateAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabTemplate", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabTemplateResponse", new ActionParameterInfo[2]
            {
                new ActionParameterInfo("labTemplate", typeof (HiXObjectReference), (object) labTemplate),
                new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
            }, typeof (ExchangeObject), (object) null);
            // The handler's result is cast directly to ExchangeObject. A null result comes back as
            // null. A result of any other type throws InvalidCastException here, inside the
            // returned task, and not when the call is made. ConfigureAwait(false) means the cast
            // and return are not sent back to the caller's synchronization context. A caller that
            // blocks on this task from a UI or single-threaded context therefore does not deadlock
            // waiting for this continuation.
            return (ExchangeObject) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the lab templates for the provided lab source.
        /// </summary>
        /// <param name="source">A reference to a <code>LAB_BRON</code> instance for which to get lab templates.</param>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>A list containing lab templates.</returns>
        public async Task<ExchangeCollection> GetMyLabTemplatesAsync([HiXClassId("LAB_BRON")] HiXObjectReference source, ServiceQueryOptions options)
        {
            // The first entry is named "source", after this method's parameter. Other methods that
            // take a LAB_BRON reference use "labSource", so the handler sees different names for
            // the same kind of reference depending on the operation.
            ActionInfo action = new ActionInfo("GetMyLabTemplatesAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetMyLabTemplates", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetMyLabTemplatesResponse", new ActionParameterInfo[2]
            {
                new ActionParameterInfo(nameof (source), typeof (HiXObjectReference), (object) source),
                new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
            }, typeof (ExchangeCollection), (object) null);
            // The result is cast to ExchangeCollection. As with the other collection operations, a
            // null result passes through as null and a different type throws when the task is
            // awaited.
            return (ExchangeCollection) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all possible request statuses.
        /// </summary>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>An ExchangeCollection of lab request statuses.</returns>
        public async Task<ExchangeCollection> GetLabRequestStatusesAsync(ServiceQueryOptions options)
        {
            // This takes only query options, so the array holds a single entry. Adding a parameter
            // means changing both the array size and the initializer.
            ActionInfo action = new ActionInfo("GetLabRequestStatusesAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestStatuses", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestStatusesResponse", new ActionParameterInfo[1]
            {
                new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
            }, typeof (ExchangeCollection), (object) null);
            return (ExchangeCollection) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all possible result statuses.
        /// </summary>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>An ExchangeCollection of lab result statuses.</returns>
        public async Task<ExchangeCollection> GetLabResultStatusesAsync(ServiceQueryOptions options)
        {
            // This has the same single-entry shape as the request-status call. Only the operation
            // name in the action name and the two URIs differ.
            ActionInfo action = new ActionInfo("GetLabResultStatusesAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabResultStatuses", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabResultStatusesResponse", new ActionParameterInfo[1]
            {
                new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
            }, typeof (ExchangeCollection), (object) null);
            return (ExchangeCollection) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all lab sources.
        /// </summary>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>An ExchangeCollection of lab sources.</returns>
        public async Task<ExchangeCollection> GetLabSourcesAsync(ServiceQueryOptions options)
        {
            // The action name is GetLabSourcesAsync, in the plural, and it returns a collection.
            // GetLabSourceAsync below is the single-object call, so the two names must not be
            // swapped.
            ActionInfo action = new ActionInfo("GetLabSourcesAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabSources", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabSourcesResponse", new ActionParameterInfo[1]
            {
                new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
            }, typeof (ExchangeCollection), (object) null);
            return (ExchangeCollection) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the requested lab source data.
        /// </summary>
        /// <param name="labSource">A reference to a <code>LAB_BRON</code> instance.</param>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>An Exchange object containing the requested lab source data.</returns>
        public async Task<ExchangeObject> GetLabSourceAsync([HiXClassId("LAB_BRON")] HiXObjectReference labSource, ServiceViewOptions options)
        {
            // Uses ServiceViewOptions rather than ServiceQueryOptions, because this call returns a
            // single object and not a collection. The type recorded in the entry must match the
            // declared parameter type.
            ActionInfo action = new ActionInfo("GetLabSourceAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabSource", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabSourceResponse", new ActionParameterInfo[2]
            {
                new ActionParameterInfo(nameof (labSource), typeof (HiXObjectReference), (object) labSource),
                new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
            }, typeof (ExchangeObject), (object) null);
            return (ExchangeObject) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a <see cref="T:ZenreNor.PlatformServices.Lab.Contracts.Data.LabOrderDefinitionModel" /> object containing the lab request values.
        /// </summary>
        /// <param name="definitionId">A reference to a <code>ORDERLAB_AANVRDEF</code> instance.</param>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>A <see cref="T:ZenreNor.PlatformServices.Lab.Contracts.Data.LabOrderDefinitionModel" /> object containing the lab request values.</returns>
        public async Task<LabOrderDefinitionModel> GetLabOrderDefinitionAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceViewOptions options)
        {
            ActionInfo action = new ActionInfo("GetLabOrderDefinitionAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabOrderDefinition", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabOrderDefinitionResponse", new ActionParameterInfo[2]
            {
                new ActionParameterInfo(nameof (definitionId), typeof (HiXObjectReference), (object) definitionId),
                new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
            }, typeof (LabOrderDefinitionModel), (object) null);
            // Unlike the other operations, this one declares and casts to LabOrderDefinitionModel.
            // The handler must produce that exact type or a subtype, not an ExchangeObject.
            // Otherwise the cast fails when awaited.
            return (LabOrderDefinitionModel) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the sample collection moments for the given request definition.
        /// </summary>
        /// <param name="definitionId">The <see cref="T:ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference" /> of the <code>ORDERLAB_AANVRDEF</code> instance to retrieve the sample collection moments for.</param>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>A collection of sample collection moments.</returns>
        public async Task<ExchangeCollection> GetLabRequestSampleCollectionMomentsAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceQueryOptions options)
        {
            // The collection version of the moment lookup is keyed by a request definition. The
            // single version below is keyed by an ORDERLAB_PRIKRONDE reference instead.
            ActionInfo action = new ActionInfo("GetLabRequestSampleCollectionMomentsAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestSampleCollectionMoments", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestSampleCollectionMomentsResponse", new ActionParameterInfo[2]
            {
                new ActionParameterInfo(nameof (definitionId), typeof (HiXObjectReference), (object) definitionId),
                new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
            }, typeof (ExchangeCollection), (object) null);
            return (ExchangeCollection) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>Gets the requested ExchangeObject.</summary>
        /// <param name="momentId">A reference to an <code>ORDERLAB_PRIKRONDE</code> instance.</param>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>An ExchangeObject.</returns>
        public async Task<ExchangeObject> GetLabRequestSampleCollectionMomentAsync([HiXClassId("ORDERLAB_PRIKRONDE")] HiXObjectReference momentId, ServiceViewOptions options)
        {
            // The action name differs from the collection call above only by the missing "s". A
            // typo here would send the call to the wrong operation.
            ActionInfo action = new ActionInfo("GetLabRequestSampleCollectionMomentAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestSampleCollectionMoment", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestSampleCollectionMomentResponse", new ActionParameterInfo[2]
            {
                new ActionParameterInfo(nameof (momentId), typeof (HiXObjectReference), (object) momentId),
                new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
            }, typeof (ExchangeObject), (object) null);
            return (ExchangeObject) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>Gets the requested ExchangeObject.</summary>
        /// <param name="definitionId">A reference to an <code>ORDERLAB_AANVRDEF</code> instance.</param>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>An ExchangeObject.</returns>
        public async Task<ExchangeObject> GetLabRequestDefinitionAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceViewOptions options)
        {
            // Takes the same definition reference as GetLabOrderDefinitionAsync, but declares
            // ExchangeObject as its result type, not LabOrderDefinitionModel.
            ActionInfo action = new ActionInfo("GetLabRequestDefinitionAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestDefinition", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestDefinitionResponse", new ActionParameterInfo[2]
            {
                new ActionParameterInfo(nameof (definitionId), typeof (HiXObjectReference), (object) definitionId),
                new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
            }, typeof (ExchangeObject), (object) null);
            return (ExchangeObject) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a list lab request sample collection moments for the given parameters.
        /// </summary>
        /// <param name="definitionId">The lab request definition</param>
        /// <param name="settingId">A reference to CSZISLIB_CONSSET object, representing the client setting (could be an empty HiXObjectReference)</param>
        /// <param name="locationId">A reference to a CSZISLIB_LOCCODE object, representing the location (could be an empty HiXObjectReference)</param>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>A collection of sample collection moments.</returns>
        public async Task<ExchangeCollection> GetLabRequestSampleCollectionMomentsByParametersAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, [HiXClassId("CSZISLIB_CONSSET")] HiXObjectReference settingId, [HiXClassId("CSZISLIB_LOCCODE")] HiXObjectReference locationId, ServiceQueryOptions options)
        {
            // The four entries follow the method signature order: definitionId, settingId,
            // locationId, options. Reordering them changes the sequence the handler sees. The
            // array size must match the entry count, or the initializer does not compile.
            // settingId and locationId are documented as possibly empty references. They are
            // passed on unchanged, with no substitution for empty values.
            ActionInfo action = new ActionInfo("GetLabRequestSampleCollectionMomentsByParametersAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestSampleCollectionMomentsByParameters", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestSampleCollectionMomentsByParametersResponse", new ActionParameterInfo[4]
            {
                new ActionParameterInfo(nameof (definitionId), typeof (HiXObjectReference), (object) definitionId),
                new ActionParameterInfo(nameof (settingId), typeof (HiXObjectReference), (object) settingId),
                new ActionParameterInfo(nameof (locationId), typeof (HiXObjectReference), (object) locationId),
                new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
            }, typeof (ExchangeCollection), (object) null);
            return (ExchangeCollection) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a collection of all location codes based on given parameters.
        /// </summary>
        /// <param name="definitionId">A reference to a <code>ORDERLAB_AANVRDEF</code> instance.</param>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>A collection of <code>HiXObjectReference</code> objects.</returns>
        public async Task<ExchangeCollection> GetLocationsForLabRequestAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceQueryOptions options)
        {
            // The response is declared as an ExchangeCollection, even though the summary describes
            // a collection of references.
            ActionInfo action = new ActionInfo("GetLocationsForLabRequestAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLocationsForLabRequest", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLocationsForLabRequestResponse", new ActionParameterInfo[2]
            {
                new ActionParameterInfo(nameof (definitionId), typeof (HiXObjectReference), (object) definitionId),
                new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
            }, typeof (ExchangeCollection), (object) null);
            return (ExchangeCollection) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>Gets a collection of all origins.</summary>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>A collection of <code>HiXObjectReference</code> objects.</returns>
        public async Task<ExchangeCollection> GetOriginsAsync(ServiceQueryOptions options)
        {
            // This takes no definition filter. GetLabRequestOriginsAsync is the variant filtered
            // by definition.
            ActionInfo action = new ActionInfo("GetOriginsAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetOrigins", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetOriginsResponse", new ActionParameterInfo[1]
            {
                new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
            }, typeof (ExchangeCollection), (object) null);
            return (ExchangeCollection) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>Gets a collection of all materials.</summary>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>A collection of <code>HiXObjectReference</code> objects.</returns>
        public async Task<ExchangeCollection> GetMaterialsAsync(ServiceQueryOptions options)
        {
            // This takes no definition filter. GetLabRequestMaterialsAsync is the variant filtered
            // by definition.
            ActionInfo action = new ActionInfo("GetMaterialsAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetMaterials", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetMaterialsResponse", new ActionParameterInfo[1]
            {
                new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
            }, typeof (ExchangeCollection), (object) null);
            return (ExchangeCollection) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>Gets a collection of request origins.</summary>
        /// <param name="definitionId">A reference to a <code>ORDERLAB_AANVRDEF</code> instance.</param>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>A collection of <code>HiXObjectReference</code> objects.</returns>
        public async Task<ExchangeCollection> GetLabRequestOriginsAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceQueryOptions options)
        {
            // This is filtered by request definition, unlike GetOriginsAsync above.
            ActionInfo action = new ActionInfo("GetLabRequestOriginsAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestOrigins", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestOriginsResponse", new ActionParameterInfo[2]
            {
                new ActionParameterInfo(nameof (definitionId), typeof (HiXObjectReference), (object) definitionId),
                new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
            }, typeof (ExchangeCollection), (object) null);
            return (ExchangeCollection) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>Gets a collection of request materials.</summary>
        /// <param name="definitionId">A reference to a <code>ORDERLAB_AANVRDEF</code> instance.</param>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>A collection of <code>HiXObjectReference</code> objects.</returns>
        public async Task<ExchangeCollection> GetLabRequestMaterialsAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceQueryOptions options)
        {
            // This is filtered by request definition, unlike GetMaterialsAsync above.
            ActionInfo action = new ActionInfo("GetLabRequestMaterialsAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestMaterials", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestMaterialsResponse", new ActionParameterInfo[2]
            {
                new ActionParameterInfo(nameof (definitionId), typeof (HiXObjectReference), (object) definitionId),
                new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
            }, typeof (ExchangeCollection), (object) null);
            return (ExchangeCollection) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>Gets a collection of request origins.</summary>
        /// <param name="materialId">A reference to a <code>ORDERLAB_MATERIAAL</code> instance.</param>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>A collection of <code>HiXObjectReference</code> objects.</returns>
        public async Task<ExchangeCollection> GetLabRequestOriginsFromMaterialAsync([HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId, ServiceQueryOptions options)
        {
            // Its summary matches GetLabRequestOriginsAsync, but this call is keyed by an
            // ORDERLAB_MATERIAAL reference and uses its own action name and URIs.
            ActionInfo action = new ActionInfo("GetLabRequestOriginsFromMaterialAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestOriginsFromMaterial", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetLabRequestOriginsFromMaterialResponse", new ActionParameterInfo[2]
            {
                new ActionParameterInfo(nameof (materialId), typeof (HiXObjectReference), (object) materialId),
                new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
            }, typeof (ExchangeCollection), (object) null);
            return (ExchangeCollection) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the requested origin data from the given object reference.
        /// </summary>
        /// <param name="originId">A reference to a <code>ORDERLAB_HERKOMST</code> instance.</param>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>An ExchangeObject containing the origin data.</returns>
        public async Task<ExchangeObject> GetOriginAsync([HiXClassId("ORDERLAB_HERKOMST")] HiXObjectReference originId, ServiceViewOptions options)
        {
            // This is the single-object counterpart of GetOriginsAsync, so it takes
            // ServiceViewOptions.
            ActionInfo action = new ActionInfo("GetOriginAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetOrigin", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetOriginResponse", new ActionParameterInfo[2]
            {
                new ActionParameterInfo(nameof (originId), typeof (HiXObjectReference), (object) originId),
                new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
            }, typeof (ExchangeObject), (object) null);
            return (ExchangeObject) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the requested material data from the given object reference.
        /// </summary>
        /// <param name="materialId">A reference to a <code>ORDERLAB_MATERIAAL</code> instance.</param>
        /// <param name="options">A set of options for determining the content of the response sent back to the caller.</param>
        /// <returns>An ExchangeObject containing the material data.</returns>
        public async Task<ExchangeObject> GetMaterialAsync([HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId, ServiceViewOptions options)
        {
            // This is the single-object counterpart of GetMaterialsAsync, so it takes
            // ServiceViewOptions.
            ActionInfo action = new ActionInfo("GetMaterialAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetMaterial", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetMaterialResponse", new ActionParameterInfo[2]
            {
                new ActionParameterInfo(nameof (materialId), typeof (HiXObjectReference), (object) materialId),
                new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
            }, typeof (ExchangeObject), (object) null);
            return (ExchangeObject) await this._workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Retrieves the examination sequence setting for a given source.
        /// </summary>
        /// <param name="source">The source to retrieve the examination sequence setting for.</param>
        /// <returns>The examination sequence setting as a string.</returns>
        public async Task<string> GetExaminationSequenceSettingAsync(string source)
        {
            // This is the only operation whose parameter is a plain string rather than a
            // HiXObjectReference, and it takes no options. The literal "source" must match the
            // parameter name, just as nameof would produce it. Its declared result type is
            // typeof(string), and the cast below relies on that.
            ActionInfo action = new ActionInfo("GetExaminationSequenceSettingAsync", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetExaminationSequenceSetting", "http://schemas.healthvendor.example/platformservices/servicecontract/ILabConfigurationService/GetExaminationSequenceSettingResponse", new ActionParameterInfo[1]
            {
                new ActionParameterInfo("source", typeof (string), (object) source)
            }, typeof (string), (object) null);
            // A null result from the handler gives a null string. A non-string result throws
            // InvalidCastException when the task completes.
            return (string) await this._workAsyncFunc(action).ConfigureAwait(false);
        }
    }
}
