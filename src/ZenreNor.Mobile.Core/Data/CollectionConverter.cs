namespace ZenreNor.Mobile.Core.Data {
	using ZenreNor.Mobile.Core.Data.Cache;
	using ZenreNor.Mobile.Core.Data.Has;
	using ZenreNor.Mobile.Core.Services.Interface;
	using ZenreNor.PlatformServices.Client;
	using ZenreNor.PlatformServices.Shared.Protocol;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;

	/// <summary>
	/// Converts <see cref="ExchangeCollection"/>s to a collection of <see cref="IObjectModel"/>s.
	/// </summary>
	/// <typeparam name="TModel">The type of the model.</typeparam>
	sealed class CollectionConverter<TModel> : IServiceCallDefinitionProvider, IServiceCall<IEnumerable<TModel>>, IServiceCall, IServiceCallProvider, IServiceCallResultConverter where TModel : class, IObjectModel {

		private readonly IServiceCall<ExchangeCollection> _call;
		private readonly Func<ExchangeObject, TModel> _converter;
		private IEnumerable<TModel> _defaultResult;

		/// <summary>Initializes a new instance of the <see cref="CollectionConverter{TModel}"/> class.</summary>
		/// <param name="call">The service call.</param>
		/// <param name="converter">Converts an <see cref="ExchangeObject"/>.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="call"/> or <paramref name="converter"/> is null.</exception>
		public CollectionConverter(IServiceCall<ExchangeCollection> call, Func<ExchangeObject, TModel> converter) {
			_call = call ?? throw new ArgumentNullException(nameof(call));
			_converter = converter ?? throw new ArgumentNullException(nameof(converter));
		}

		public IEnumerable<TModel> DefaultResult {
			// The empty default is created on first read and the same instance is returned
			// afterwards.
			get { return _defaultResult ?? (_defaultResult = Enumerable.Empty<TModel>()); }
		}

		public Task<bool> CanExecuteAsync(ServiceCallContext context) {
			return _call.CanExecuteAsync(context);
		}

		public Task<bool> IsAvailableAsync() {
			return _call.IsAvailableAsync();
		}

		public Task<CallAvailability> IsAvailableInfoAsync() {
			return _call.IsAvailableInfoAsync();
		}

		/// <summary>Executes a service call asynchronously.</summary>
		/// <param name="context">The service call context to execute in.</param>
		/// <returns>The task instance for the asynchronous task.</returns>
		public async Task<ServiceCallResult<IEnumerable<TModel>>> ExecuteAsync(ServiceCallContext context) {
			// A null result still yields an empty wrapped collection, but offline mutations are
			// applied only when a collection came back, since the class id comes from it.
			var result = await _call.ExecuteAsync(context);
			var collection = await ConvertCollectionAsync(result.Result, context);
			if (result.Result != null) {
				await TryApplyMutationsAsync(result.Result.ClassId, collection);
			}
			return new ServiceCallResult<IEnumerable<TModel>>(result, collection);
		}

		private async Task<ICollection<TModel>> ConvertCollectionAsync(ExchangeCollection collection, ServiceCallContext context) {
			var result = new ExchangeCollectionWrapper<TModel>(collection);
			if (collection == null) {
				return result;
			}

			foreach (var obj in collection) {
				var model = _converter(obj);

				// View initialization runs only when the wrapped call can supply a view accessor;
				// otherwise the model is added uninitialized.
				if (model is ISupportsViewInitialization hasModel) {
					if (_call is IViewAccessorProvider viewAccessorProvider) {
						await hasModel.InitializeAsync(viewAccessorProvider.GetViewAccessor(context));
					}
				}
				result.Add(model);
			}

			return result;
		}

		private async Task<bool> TryApplyMutationsAsync(string classId, ICollection<TModel> target) {
			// Without the internal offline mutation service nothing is applied and the converted
			// list is returned unchanged.
			if (!(ServiceLocator
				.Default
				.GetOptionalService<IOfflineMutationService>() is IInternalOfflineMutationService mutationService)) {
				return false;
			}
			var mutations = await mutationService.GetMutationsAsync(classId);

			//select mutations that apply to the given collection
			foreach (var mutation in mutations ?? Enumerable.Empty<Mutation>()) {
				await ApplyMutationAsync(mutation, target);
			}
			return true;
		}

		private async Task ApplyMutationAsync(Mutation mutation, ICollection<TModel> target) {
			switch (mutation.Type) {
				case MutationType.Create:
					//create new models without connecting to the service
					try {
						// A created record has no server data yet, so a bare root object is built
						// from the subject class and id and the mutation is attached to it.
						var objectCreator = new ExchangeObjectCreator();
						var key = objectCreator.CreateObjectKey(new HiXObjectReference(mutation.SubjectClassId,
																					   mutation.SubjectId));
						var rootModel = objectCreator.CreateRootObject(key);
						var modelToAdd = _converter(rootModel);

						//Add the change if possible
						if (modelToAdd is IMutable changable) {
							await changable.AddMutationAsync(mutation);
						}

						target.Add(modelToAdd);
					} catch (Exception ex) {
						//ignore invalid data, any mutation without an exising backing model is not shown
						ServiceLocator.Default.GetOptionalService<ILogService>()?.LogException(ex);
					}
					break;
				case MutationType.Update:
				case MutationType.Delete:
					//add the mutation to the appropriate object
					if (target.FirstOrDefault(m => m.ObjectId?.ObjectIds != null && mutation.SubjectIds.SequenceEqual(m.ObjectId.ObjectIds)) is
						IMutable model) {
						await model.AddMutationAsync(mutation);
					}
					break;
				default:
					// An unknown mutation type aborts the whole conversion, unlike a failing
					// create.
					throw new NotSupportedException($"{nameof(MutationType)} {mutation.Type} is not supported");
			}
		}

		async Task<ServiceCallResult> IServiceCall.ExecuteAsync(ServiceCallContext context) {
			return await ExecuteAsync(context);
		}

		/// <summary>Converts the specified object.</summary>
		/// <param name="data">The original, unconverted result data.</param>
		/// <param name="context">
		///     The <see cref="T:ZenreNor.PlatformServices.Client.ServiceCallContext" /> in which the call was
		///     executed.
		/// </param>
		/// <returns>The converted result data.</returns>
		async Task<object> IServiceCallResultConverter.ConvertAsync(object data, ServiceCallContext context) {
			// Same steps as ExecuteAsync for data that arrives already fetched: a non-collection
			// gives an empty list with no mutations applied.
			var collection = await ConvertCollectionAsync(data as ExchangeCollection, context);
			if (data is ExchangeCollection exchangeCollection) {
				await TryApplyMutationsAsync(exchangeCollection.ClassId, collection);
			}
			return collection;
		}

		/// <summary>
		/// This cast throws when the wrapped call does not provide a definition.
		/// </summary>
		IServiceCallDefinition IServiceCallDefinitionProvider.Definition { get { return ((IServiceCallDefinitionProvider) _call).Definition; } }

		/// <summary>
		/// Unwraps one level so callers see the innermost call rather than this converter.
		/// </summary>
		IServiceCall IServiceCallProvider.Call { get { return _call is IServiceCallProvider provider ? provider.Call : _call; } }

	}
}
