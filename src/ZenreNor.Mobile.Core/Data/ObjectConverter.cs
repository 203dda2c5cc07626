/*
 * Wraps a service call that yields an ExchangeObject and turns its result into a TModel through
 * the supplied converter delegate, while forwarding availability checks, the call definition and
 * call lookup to the wrapped call. After conversion, a model that supports view initialization is
 * initialized with a view accessor when the wrapped call can provide one. Offline mutations
 * recorded for the exchange object's class id are then applied in order. ExecuteAsync and
 * ConvertAsync follow the same convert, initialize, mutate sequence; the first starts from the
 * wrapped call's result, the second from data handed in.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data
{
    internal sealed class ObjectConverter<TModel> : IServiceCallDefinitionProvider, IServiceCall<TModel>, IServiceCall, IServiceCallProvider, IServiceCallResultConverter where TModel : class, IObjectModel
    {
        private readonly IServiceCall<ExchangeObject> _call;
        private readonly Func<ExchangeObject, TModel> _converter;

        public ObjectConverter(IServiceCall<ExchangeObject> call, Func<ExchangeObject, TModel> converter)
        {
            _call = call ?? throw new ArgumentNullException(nameof(call));
            _converter = converter ?? throw new ArgumentNullException(nameof(converter));
        }

        /// <summary>
        /// Null stands for no model.
        /// </summary>
        public TModel DefaultResult => null;

        public Task<bool> CanExecuteAsync(ServiceCallContext context) => _call.CanExecuteAsync(context);
        public Task<bool> IsAvailableAsync() => _call.IsAvailableAsync();
        public Task<CallAvailability> IsAvailableInfoAsync() => _call.IsAvailableInfoAsync();

        public async Task<ServiceCallResult<TModel>> ExecuteAsync(ServiceCallContext context)
        {
            var result = await _call.ExecuteAsync(context);
            // A null exchange result skips conversion and mutations but keeps the wrapped result's
            // metadata.
            if (result.Result is null)
            {
                return new ServiceCallResult<TModel>(result, null);
            }

            var objectModel = _converter(result.Result);

            // Initialization runs before mutations are applied.
            if (objectModel is ISupportsViewInitialization objectSupportsInitialization &&
                _call is IViewAccessorProvider viewAccessorProvider)
            {
                await objectSupportsInitialization.InitializeAsync(
                    viewAccessorProvider.GetViewAccessor(context));
            }

            // The class id for mutation lookup comes from the exchange object, not the model.
            objectModel = await TryApplyMutationsAsync(result.Result.ClassId, objectModel);

            return new ServiceCallResult<TModel>(result, objectModel == null ? DefaultResult : objectModel);
        }

        private async Task<TModel> TryApplyMutationsAsync(string classId, TModel target)
        {
            // Mutations are applied only when the optional service is registered and also
            // implements the internal interface; otherwise the model is returned unchanged.
            if (!(ServiceLocator.Default.GetOptionalService<IOfflineMutationService>()
                is IInternalOfflineMutationService mutationService))
            {
                return target;
            }

            var mutations = await mutationService.GetMutationsAsync(classId);
            // A null list counts as empty. Each mutation receives the previous one's output, so an
            // Update following a Create is added to the newly created model.
            foreach (var mutation in mutations ?? Enumerable.Empty<Mutation>())
            {
                target = await ApplyMutationAsync(mutation, target);
            }

            return target;
        }

        private async Task<TModel> ApplyMutationAsync(Mutation mutation, TModel target)
        {
            switch (mutation.Type)
            {
                // Create builds a new root exchange object keyed by the subject class and id,
                // converts it, and returns it in place of the current target.
                case MutationType.Create:
                    try
                    {
                        var exchangeObjectCreator = new ExchangeObjectCreator();
                        var objectKey = exchangeObjectCreator.CreateObjectKey(
                            new HiXObjectReference(mutation.SubjectClassId, mutation.SubjectId));

                        var newExchangeObject = exchangeObjectCreator.CreateRootObject(objectKey);
                        var modelToAdd = _converter.Invoke(newExchangeObject);

                        if (modelToAdd is IMutable mutableToAdd)
                        {
                            await mutableToAdd.AddMutationAsync(mutation);
                        }

                        return modelToAdd;
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged if a log service exists, and the break leads to
                        // returning the target unchanged.
                        ServiceLocator.Default.GetOptionalService<ILogService>()?.LogException(ex);
                        break;
                    }

                // Update and Delete keep the same model and are recorded on it only when it
                // implements IMutable; otherwise they have no effect.
                case MutationType.Update:
                case MutationType.Delete:
                    if (target is IMutable mutableTarget)
                    {
                        await mutableTarget.AddMutationAsync(mutation);
                    }

                    break;

                default:
                    // Unknown mutation types throw, and the exception propagates out of
                    // ExecuteAsync and ConvertAsync.
                    throw new NotSupportedException($"{nameof(MutationType)} {mutation.Type} is not supported");
            }

            return target;
        }

        async Task<ServiceCallResult> IServiceCall.ExecuteAsync(ServiceCallContext context)
        {
            // The non-generic interface delegates to the typed ExecuteAsync.
            return await ExecuteAsync(context);
        }

        async Task<object> IServiceCallResultConverter.ConvertAsync(object data, ServiceCallContext context)
        {
            if (!(data is ExchangeObject exchangeObject))
            {
                // Data that is not an ExchangeObject, including null, converts to null because
                // TModel is a class.
                return default(TModel);
            }

            var objectModel = _converter(exchangeObject);

            if (objectModel is ISupportsViewInitialization objectSupportsInitialization &&
                _call is IViewAccessorProvider viewAccessorProvider)
            {
                await objectSupportsInitialization.InitializeAsync(
                    viewAccessorProvider.GetViewAccessor(context));
            }

            objectModel = await TryApplyMutationsAsync(exchangeObject.ClassId, objectModel);

            return objectModel;
        }

        /// <summary>
        /// Throws InvalidCastException if the wrapped call does not implement
        /// IServiceCallDefinitionProvider.
        /// </summary>
        IServiceCallDefinition IServiceCallDefinitionProvider.Definition => ((IServiceCallDefinitionProvider)_call).Definition;

        /// <summary>
        /// Unwraps one level, so a wrapped call that is itself a provider exposes its inner call.
        /// </summary>
        IServiceCall IServiceCallProvider.Call => _call is IServiceCallProvider callProvider ? callProvider.Call : _call;
    }
}
