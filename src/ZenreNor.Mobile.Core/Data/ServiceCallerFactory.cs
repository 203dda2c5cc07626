using System;
using System.Collections.Generic;
using System.Diagnostics;

using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;

using JetBrains.Annotations;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Factory for the creation of <see cref="IServiceCaller"/>s.
    /// </summary>
    public sealed class ServiceCallerFactory : IServiceCallerFactory, IHasServiceCallerFactory, ISupportSetClassId
    {
        /// <summary>
        /// Gets the context.
        /// </summary>
        /// <value>
        /// The context.
        /// </value>
        public IServerContext Context {
            // The fallback is resolved on every read. A factory built without a context therefore
            // hands each new caller whatever HasContext.Default returns at that moment.
            [NotNull, DebuggerStepThrough]
            get { return _context ?? HasContext.Default; }
        }

        private IServerContext _context;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceCallerFactory"/> class.
        /// </summary>
        public ServiceCallerFactory() {}

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceCallerFactory"/> class using the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        public ServiceCallerFactory([NotNull] IServerContext context) {
            // A null passed here is not rejected. Context then falls back to HasContext.Default.
            _context = context;
        }

        /// <summary>
        /// Creates the service caller.
        /// </summary>
        /// <param name="serviceCallDefinition">The service call definition.</param>
        /// <returns>
        /// <see cref="IServiceCaller"/>
        /// </returns>
        [CanBeNull]
        public IServiceCaller CreateServiceCaller([NotNull] IServiceCallDefinition serviceCallDefinition) {
            // The definition is checked before tagging, so a null definition throws
            // ArgumentNullException here rather than failing inside CreateServiceCall.
            return new ServiceCaller(CreateServiceCall(serviceCallDefinition ?? throw new ArgumentNullException(nameof(serviceCallDefinition))), Context);
        }

        /// <summary>
        /// Creates the service caller.
        /// </summary>
        /// <typeparam name="TResult">The type of the of the expected result.</typeparam>
        /// <param name="serviceCallDefinition">The service call definition.</param>
        /// <returns>
        /// <see cref="IServiceCaller{TResult}"/>
        /// </returns>
        [CanBeNull]
        public IServiceCaller<TResult> CreateServiceCaller<TResult>([NotNull] IServiceCallDefinition<TResult> serviceCallDefinition) {
            // ReSharper disable once JoinNullCheckWithUsage;   false positive
            return new ServiceCaller<TResult>(CreateServiceCall(serviceCallDefinition ?? throw new ArgumentNullException(nameof(serviceCallDefinition))), Context);
        }

        /// <summary>
        /// Creates the collection service caller.
        /// </summary>
        /// <typeparam name="TInterface">The type of the interface.</typeparam>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="serviceCallDefinition">The service call definition.</param>
        /// <returns>
        /// <see cref="IServiceCaller{T}"/>
        /// </returns>
        [CanBeNull]
        public IServiceCaller<IEnumerable<TInterface>> CreateCollectionServiceCaller<TInterface, TModel>([NotNull] IHasServiceCallDefinition<ExchangeCollection> serviceCallDefinition)
            where TInterface : class, IObjectModel
            where TModel : ObjectModel, TInterface {
            // A generic constraint can only demand a parameterless constructor. So the constructor
            // taking the ExchangeObject is looked up by reflection, and a model without one fails
            // only when items are converted, not when the caller is created.
            return CreateCollectionServiceCaller<TInterface>(serviceCallDefinition, obj => (TModel) Activator.CreateInstance(typeof(TModel), obj));
        }

        /// <summary>
        /// Creates the collection service caller.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="serviceCallDefinition">The service call definition.</param>
        /// <param name="converter">The converter.</param>
        /// <returns>
        /// <see cref="IServiceCaller{T}"/>
        /// </returns>
        [CanBeNull]
        public IServiceCaller<IEnumerable<TModel>> CreateCollectionServiceCaller<TModel>([NotNull] IHasServiceCallDefinition<ExchangeCollection> serviceCallDefinition, [NotNull] Func<ExchangeObject, TModel> converter) where TModel : class, IObjectModel {
            // Only the definition is null-checked here. The converter is passed to
            // CollectionConverter unchecked.
            return new ServiceCaller<IEnumerable<TModel>>(new CollectionConverter<TModel>(CreateServiceCall(serviceCallDefinition ?? throw new ArgumentNullException(nameof(serviceCallDefinition))), converter), Context);
        }

        /// <summary>
        /// Creates the collection service caller.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="serviceCallDefinition">The service call definition.</param>
        /// <returns>
        /// <see cref="IServiceCaller{T}"/>
        /// </returns>
        [CanBeNull]
        public IServiceCaller<IEnumerable<TModel>> CreateCollectionServiceCaller<TModel>([NotNull] IHasServiceCallDefinition<ExchangeCollection> serviceCallDefinition) where TModel : ObjectModel {
            // Same reflection-based construction as above. TModel must have a public constructor
            // that accepts the ExchangeObject.
            return CreateCollectionServiceCaller<TModel>(serviceCallDefinition, obj => (TModel) Activator.CreateInstance(typeof(TModel), obj));
        }

        /// <summary>
        /// Creates the object service caller.
        /// </summary>
        /// <typeparam name="TInterface">The type of the interface.</typeparam>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="serviceCallDefinition">The service call definition.</param>
        /// <returns>
        /// <see cref="IServiceCaller{T}"/>
        /// </returns>
        [CanBeNull]
        public IServiceCaller<TInterface> CreateObjectServiceCaller<TInterface, TModel>([NotNull] IHasServiceCallDefinition<ExchangeObject> serviceCallDefinition)
            where TInterface : class, IObjectModel
            where TModel : ObjectModel, TInterface {
            // The model is cast to TInterface rather than TModel, so callers only see the
            // interface type.
            return CreateObjectServiceCaller<TInterface>(serviceCallDefinition, obj => (TInterface) Activator.CreateInstance(typeof(TModel), obj));
        }

        /// <summary>
        /// Creates the object service caller.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="serviceCallDefinition">The service call definition.</param>
        /// <param name="converter">The converter.</param>
        /// <returns>
        /// <see cref="IServiceCaller{T}"/>
        /// </returns>
        [CanBeNull]
        public IServiceCaller<TModel> CreateObjectServiceCaller<TModel>([NotNull] IHasServiceCallDefinition<ExchangeObject> serviceCallDefinition, [NotNull] Func<ExchangeObject, TModel> converter) where TModel : class, IObjectModel {
            return new ServiceCaller<TModel>(new ObjectConverter<TModel>(CreateServiceCall(serviceCallDefinition ?? throw new ArgumentNullException(nameof(serviceCallDefinition))), converter), Context);
        }

        /// <summary>
        /// Creates the object service caller.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="serviceCallDefinition">The service call definition.</param>
        /// <returns>
        /// <see cref="IServiceCaller{T}"/>
        /// </returns>
        [CanBeNull]
        public IServiceCaller<TModel> CreateObjectServiceCaller<TModel>([NotNull] IHasServiceCallDefinition<ExchangeObject> serviceCallDefinition) where TModel : ObjectModel {
            // Same reflection-based construction. A missing constructor surfaces when the result
            // is converted.
            return CreateObjectServiceCaller<TModel>(serviceCallDefinition, obj => (TModel) Activator.CreateInstance(typeof(TModel), obj));
        }

        /// <summary>
        /// Creates the service call.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <returns><see cref="IServiceCall"/></returns>
        [CanBeNull]
        internal IServiceCall CreateServiceCall([NotNull] IServiceCallDefinition definition) {
            // Definitions that do not implement ISupportSetClassId go out untagged. Those that do
            // are written to even when they already supply their own id, because they get that
            // same id back. The tag is stored on the definition object, so reusing it through
            // another factory overwrites the earlier value.
            if (definition is ISupportSetClassId support)
                support.SetClassId(GetClassId(definition));
            return new DefaultServiceCall(definition);
        }

        /// <summary>
        /// Creates the service call.
        /// </summary>
        /// <typeparam name="TResult">The type of the result.</typeparam>
        /// <param name="definition">The definition.</param>
        /// <returns><see cref="IServiceCall{TResult}"/></returns>
        [CanBeNull]
        internal IServiceCall<TResult> CreateServiceCall<TResult>([NotNull] IServiceCallDefinition<TResult> definition) {
            // Same tagging rule as the non-generic overload. It is repeated here so that the typed
            // definition keeps its result type.
            if (definition is ISupportSetClassId support)
                support.SetClassId(GetClassId(definition));
            return new DefaultServiceCall<TResult>(definition);
        }

        /// <summary>
        /// Gets the class identifier.
        /// </summary>
        /// <param name="serviceCallDefinition">The service call definition.</param>
        /// <returns>
        ///     <see cref="IClassIdProvider.ClassId" />
        /// </returns>
        private string GetClassId([NotNull] IServiceCallDefinition serviceCallDefinition) {
            // A class id carried by the definition itself wins only when it is not blank.
            // Otherwise the factory's own id is used, and a null or blank one becomes an empty
            // string, so SetClassId below never receives null.
            if (serviceCallDefinition is IClassIdProvider provider && !string.IsNullOrWhiteSpace(provider.ClassId))
                return provider.ClassId;
            return string.IsNullOrWhiteSpace(_classId) ? string.Empty : _classId;
        }

        /// <summary>
        /// Sets the class identifier.
        /// </summary>
        /// <param name="classId">The class identifier.</param>
        private void SetClassId(string classId) {
            // Only calls created after this point pick up the new id. Definitions already tagged
            // keep their old one.
            _classId = classId;
        }

        /// <summary>
        /// Sets the class identifier.
        /// </summary>
        /// <param name="classId">The class identifier.</param>
        void ISupportSetClassId.SetClassId(string classId) {
            SetClassId(classId);
        }

        /// <summary>
        /// Stays null until set through ISupportSetClassId. Null and blank values both mean no
        /// factory-level id.
        /// </summary>
        private string _classId;
        /// <summary>
        /// Filled on first read of Default, using the parameterless constructor, so that instance
        /// has no context and no class id of its own.
        /// </summary>
        private static IServiceCallerFactory _default;

        /// <summary>
        /// Gets the default <see cref="ServiceCallerFactory"/>.
        /// </summary>
        /// <value>
        /// The default.
        /// </value>
        public static IServiceCallerFactory Default => _default ?? (_default = new ServiceCallerFactory());
    }
}
