// ReSharper disable RedundantNameQualifier
// ReSharper disable RedundantUsingDirective
using System;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Implements the asynchronous multimedia service contract by turning every call into an
	/// ActionInfo descriptor and handing it to a delegate supplied by the creator, so no transport
	/// or execution happens inside the class. Instances come from NewProxy, or from the
	/// CreateServiceProxyDelegate that NewProxyDelegate returns. Each receives a synchronous and an
	/// asynchronous delegate and keeps them read-only. Each contract method takes one path: build
	/// an ActionInfo holding the operation name, a request and a response action URI, an ordered
	/// array of named, typed argument values, the return type and a default value; then await
	/// _workAsyncFunc and cast its object result to the declared return type. The proxy holds no
	/// mutable state, so it imposes no order on calls.
	/// </summary>
	public sealed class IMultiMediaServiceAsyncProxy : ZenreNor.PlatformServices.MultiMedia.Contracts.IMultiMediaServiceAsync, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
	{
		/// <summary>
		/// Synchronous dispatch delegate from the factory. It maps an ActionInfo descriptor to an
		/// untyped object result. It is assigned once in the constructor and never reassigned.
		/// </summary>
		private readonly Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
		/// <summary>
		/// Asynchronous dispatch delegate that each contract method here awaits with its
		/// descriptor. The caller method casts the Task's object result to the contract's return
		/// type. Whatever this delegate produces must therefore be of that type, or assignable to
		/// it, and a boxed bool for the Boolean operations.
		/// </summary>
		private readonly Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate, so code holding only the delegate can
		/// create instances without naming this class. The method-group conversion compiles only
		/// because NewProxy's two-delegate signature and IServiceProxy return type match the
		/// delegate type.
		/// </summary>
		public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		/// <summary>
		/// Factory with the CreateServiceProxyDelegate shape. It wraps both delegates in a new
		/// proxy and returns it typed as IServiceProxy, so callers cast to IMultiMediaServiceAsync
		/// to reach the operations. No argument is checked here. A null workAsyncFunc shows up only
		/// on the first contract call, as a NullReferenceException that faults that call's returned
		/// task.
		/// </summary>
		public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IMultiMediaServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Stores the two delegates as given, with no validation and no wrapping. Each later call
		/// reads the fields directly, so the delegates passed here serve every operation for the
		/// proxy's whole lifetime.
		/// </summary>
		public IMultiMediaServiceAsyncProxy(Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// Takes no arguments, so its descriptor carries an empty parameter array. This method
		/// passes no patient identifier at all, only the operation and its action URIs.
		/// </summary>
		public async Task<bool> CurrentPatientHasPhotoAsync()
		{
			// The operation name keeps the Async suffix while both action URIs drop it. For
			// example, CurrentPatientHasPhotoAsync pairs with a request action ending in
			// /CurrentPatientHasPhoto and a response action ending in
			// /CurrentPatientHasPhotoResponse. Every method below follows this pattern, so
			// renaming an operation means changing all three strings together.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"CurrentPatientHasPhotoAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/CurrentPatientHasPhoto",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/CurrentPatientHasPhotoResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
				},
				typeof(bool),
				default(bool)
			);
			// The awaited object is unboxed to bool. A null result throws NullReferenceException,
			// and a boxed value of any other type, such as an int, throws InvalidCastException;
			// either exception faults the returned task. ConfigureAwait(false) lets the cast run
			// without first resuming on the caller's synchronization context.
			return (bool)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Forwards the image settings as the only argument and returns the MultiMediaImageObject
		/// the async delegate produces. No field of settings is read or changed here.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.MultiMedia.Contracts.MultiMediaImageObject> GetCurrentPatientPhotoAsync(ZenreNor.PlatformServices.MultiMedia.Contracts.MultiMediaImageSettings settings)
		{
			// The descriptor's name string must equal the C# parameter name "settings". Its
			// declared type is the settings type, so even a null argument still travels with a
			// known type.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetCurrentPatientPhotoAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetCurrentPatientPhoto",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetCurrentPatientPhotoResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("settings", typeof(ZenreNor.PlatformServices.MultiMedia.Contracts.MultiMediaImageSettings), settings),
				},
				typeof(ZenreNor.PlatformServices.MultiMedia.Contracts.MultiMediaImageObject),
				default(ZenreNor.PlatformServices.MultiMedia.Contracts.MultiMediaImageObject)
			);
			// This is a reference-type cast. A null result passes through as null, and an object
			// of an unrelated type throws InvalidCastException inside the task rather than at the
			// call site.
			return (ZenreNor.PlatformServices.MultiMedia.Contracts.MultiMediaImageObject)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Fetches one document by reference, with view options. The HiXClassIdAttribute on
		/// documentId is metadata on the parameter only. This method never reads it and forwards
		/// the reference unchanged, whatever class it points to.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetMultiMediaDocumentAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULTMDOC")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference documentId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// Arguments are listed in declaration order, documentId then options. The names and
			// types in the array are literal values, not read from the method by reflection, so
			// any change to the signature must be mirrored here by hand to stay aligned.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetMultiMediaDocumentAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultiMediaDocument",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultiMediaDocumentResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("documentId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), documentId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)
			);
			// A null ExchangeObject from the delegate reaches the caller as null; this method adds
			// no null check.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Returns a collection shaped by ServiceViewOptions, while the document-list operations
		/// further down take ServiceQueryOptions. The descriptor records whichever options type the
		/// signature declares.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMultimediaConfigurationsAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// This operation spells "Multimedia" in lower case, unlike GetMultiMediaDocumentAsync
			// above. The action URIs repeat the operation name exactly, so that casing must
			// survive any edit.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetMultimediaConfigurationsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultimediaConfigurations",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultimediaConfigurationsResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)
			);
			// Casts the untyped result to ExchangeCollection; an empty collection and null are
			// both returned as they arrive.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// objectId is marked with DisableHiXClassIdValidationAttribute instead of a class id,
		/// while multimediaConfigurationId carries one class id. Neither attribute is read here;
		/// both references are forwarded as they are.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMultimediaDocumentsForObjectAsync([ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference objectId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULCONF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference multimediaConfigurationId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			// Three descriptors in signature order: objectId, multimediaConfigurationId, options.
			// The two references share the type HiXObjectReference, so only their position and
			// name string tell them apart; swapping the entries would silently pass them the wrong
			// way round.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetMultimediaDocumentsForObjectAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultimediaDocumentsForObject",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultimediaDocumentsForObjectResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("objectId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), objectId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("multimediaConfigurationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), multimediaConfigurationId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)
			);
			// The result is cast to ExchangeCollection once the delegate's task completes;
			// exceptions from the delegate propagate through this await unchanged.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Only query options are sent. The patient is not named by any argument in this
		/// descriptor.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMultimediaDocumentsForPatientAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			// The single descriptor declares ServiceQueryOptions, so a null options value still
			// carries that type.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetMultimediaDocumentsForPatientAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultimediaDocumentsForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultimediaDocumentsForPatientResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)
			);
			// Returned as ExchangeCollection. An object of another type throws
			// InvalidCastException inside the task.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Singular counterpart of GetMultimediaConfigurationsAsync. It takes one configuration
		/// reference plus view options and returns a single ExchangeObject rather than a
		/// collection.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetMultimediaConfigurationAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULCONF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference multimediaConfigurationId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// Maps to the action pair ending in /GetMultimediaConfiguration and
			// /GetMultimediaConfigurationResponse. These differ from the plural operation's URIs
			// by one letter, so take care when copying between them.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetMultimediaConfigurationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultimediaConfiguration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultimediaConfigurationResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("multimediaConfigurationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), multimediaConfigurationId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)
			);
			// A null reference result passes straight through to the caller.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Lists document types using view options, with no reference arguments.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMultimediaDocumentTypesAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// One descriptor, options, typed as ServiceViewOptions, matching the signature.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetMultimediaDocumentTypesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultimediaDocumentTypes",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultimediaDocumentTypesResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)
			);
			// Casts to ExchangeCollection; faults from the delegate surface through this await.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same signature shape as GetMultimediaDocumentsForPatientAsync but a different operation
		/// name and different action URIs. The two dispatch as separate operations and cannot be
		/// swapped for one another.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetPatientMultimediaDocumentsAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			// Request action ends in /GetPatientMultimediaDocuments, response in
			// /GetPatientMultimediaDocumentsResponse.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetPatientMultimediaDocumentsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetPatientMultimediaDocuments",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetPatientMultimediaDocumentsResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)
			);
			// Result cast to ExchangeCollection after the awaited dispatch completes.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends only query options. Nothing in this descriptor identifies the user.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyActionsAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			// Action pair ends in /GetMyActions and /GetMyActionsResponse, following the
			// suffix-dropping rule shown for CurrentPatientHasPhotoAsync.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetMyActionsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMyActions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMyActionsResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)
			);
			// Returned as ExchangeCollection, null included.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same shape as GetMyActionsAsync; only the operation name and its two action URIs differ.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyCategoriesAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			// The single options descriptor is typed ServiceQueryOptions.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetMyCategoriesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMyCategories",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMyCategoriesResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)
			);
			// Casts to ExchangeCollection; an unrelated result type throws InvalidCastException in
			// the task.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends five arguments: a configuration reference, the image value and three optional
		/// references. categoryId, bodyPartId and lateralityId are marked HiXParameter(AllowNull =
		/// true), while configId and image carry no such mark. This method passes nulls through in
		/// every position without checking.
		/// </summary>
		public async Task<bool> AddPatientImageAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULCONF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference configId, ZenreNor.PlatformServices.Shared.Protocol.HiXImageValue image, [ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull = true), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULTCATE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference categoryId, [ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull = true), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_BODYPARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference bodyPartId, [ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull = true), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_LATERALITY")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference lateralityId)
		{
			// Descriptors follow signature order: configId, image, categoryId, bodyPartId,
			// lateralityId. The last three share one type, so their order and names are the only
			// thing separating them.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"AddPatientImageAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/AddPatientImage",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/AddPatientImageResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("configId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), configId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("image", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXImageValue), image),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("categoryId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), categoryId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("bodyPartId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), bodyPartId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("lateralityId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), lateralityId),
				},
				typeof(bool),
				default(bool)
			);
			// Unboxed to bool, so the delegate must return a boxed bool. Null or a boxed value of
			// another type throws, and the exception faults the task.
			return (bool)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Separate operation from GetMyCategoriesAsync despite the identical signature; it
		/// dispatches under its own name and URIs.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyCategoriesForAddDocumentAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			// Request action ends in /GetMyCategoriesForAddDocument, response in
			// /GetMyCategoriesForAddDocumentResponse.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetMyCategoriesForAddDocumentAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMyCategoriesForAddDocument",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMyCategoriesForAddDocumentResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)
			);
			// Cast to ExchangeCollection once the awaited dispatch completes.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same five arguments as AddPatientImageAsync, with documentName appended as a sixth.
		/// documentName has no AllowNull marker, but a null or empty string is still forwarded
		/// unchanged.
		/// </summary>
		public async Task<bool> AddPatientImageWithDocumentNameAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULCONF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference configId, ZenreNor.PlatformServices.Shared.Protocol.HiXImageValue image, [ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull = true), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULTCATE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference categoryId, [ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull = true), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_BODYPARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference bodyPartId, [ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull = true), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_LATERALITY")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference lateralityId, string documentName)
		{
			// documentName is the last descriptor, matching its place in the signature. The first
			// five entries are identical to AddPatientImageAsync's and must stay in that order.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"AddPatientImageWithDocumentNameAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/AddPatientImageWithDocumentName",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/AddPatientImageWithDocumentNameResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("configId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), configId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("image", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXImageValue), image),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("categoryId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), categoryId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("bodyPartId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), bodyPartId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("lateralityId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), lateralityId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("documentName", typeof(string), documentName),
				},
				typeof(bool),
				default(bool)
			);
			// Unboxed to bool; a null result throws NullReferenceException inside the task.
			return (bool)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The parameter is named HiXLogicId with a capital H, and its descriptor string copies
		/// that casing exactly. accessionId here is a plain string, unlike the HiXObjectReference
		/// accessionId of the study-request operations below.
		/// </summary>
		public async Task<bool> AddMultiMediaRequestedStudiesAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("DD_LOGICS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference HiXLogicId, string accessionId)
		{
			// Two descriptors: the HiXObjectReference first, then the string.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"AddMultiMediaRequestedStudiesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/AddMultiMediaRequestedStudies",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/AddMultiMediaRequestedStudiesResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("HiXLogicId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), HiXLogicId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("accessionId", typeof(string), accessionId),
				},
				typeof(bool),
				default(bool)
			);
			// Unboxed to bool, under the same null and type rules as the other Boolean operations.
			return (bool)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes one document reference with query options and returns a collection.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetPatientSeriesForDocumentAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULTMDOC")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference documentId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			// documentId then options, in signature order.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetPatientSeriesForDocumentAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetPatientSeriesForDocument",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetPatientSeriesForDocumentResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("documentId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), documentId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)
			);
			// Returned as ExchangeCollection.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// groupByFields is a string array placed into the descriptor as the array reference
		/// itself. A null or empty array is forwarded without inspection, and its elements are not
		/// validated here.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetPatientDocumentsAsync(string[] groupByFields, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			// The groupByFields descriptor declares typeof(string[]), so the element type is
			// recorded even when the value is null.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetPatientDocumentsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetPatientDocuments",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetPatientDocumentsResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("groupByFields", typeof(string[]), groupByFields),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)
			);
			// Cast to ExchangeCollection after dispatch.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same argument shape as GetPatientSeriesForDocumentAsync, but it dispatches under its own
		/// operation name and URIs.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetPrintCollectionFromDocumentAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULTMDOC")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference documentId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			// documentId then options, in signature order.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetPrintCollectionFromDocumentAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetPrintCollectionFromDocument",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetPrintCollectionFromDocumentResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("documentId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), documentId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)
			);
			// Returned as ExchangeCollection; null passes through.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Combines the arguments of GetMultimediaDocumentsForObjectAsync with groupByFields. It
		/// sends four descriptors: objectId, multimediaConfigurationId, groupByFields, options.
		/// objectId again carries DisableHiXClassIdValidationAttribute rather than a class id.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetDocumentsForObjectAsync([ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference objectId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULCONF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference multimediaConfigurationId, string[] groupByFields, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			// groupByFields sits third, between the configuration reference and the options,
			// exactly as in the signature.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetDocumentsForObjectAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetDocumentsForObject",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetDocumentsForObjectResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("objectId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), objectId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("multimediaConfigurationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), multimediaConfigurationId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("groupByFields", typeof(string[]), groupByFields),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)
			);
			// Cast to ExchangeCollection once the awaited call finishes.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// accessionId is a HiXObjectReference here, unlike the string accessionId of
		/// AddMultiMediaRequestedStudiesAsync. It sends accessionId, configId and view options, and
		/// returns a single object.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetStudyRequestForAccessionAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference accessionId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULCONF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference configId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// The three descriptors keep signature order; accessionId and configId share a type
			// and differ only by position and name.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetStudyRequestForAccessionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetStudyRequestForAccession",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetStudyRequestForAccessionResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("accessionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), accessionId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("configId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), configId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)
			);
			// Reference cast; a null result is returned as null.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Counterpart of GetStudyRequestForAccessionAsync without the configuration reference. It
		/// sends only accessionId and options.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> AddStudyRequestForAccessionAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference accessionId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// Action pair ends in /AddStudyRequestForAccession and
			// /AddStudyRequestForAccessionResponse.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"AddStudyRequestForAccessionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/AddStudyRequestForAccession",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/AddStudyRequestForAccessionResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("accessionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), accessionId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)
			);
			// Returned as ExchangeObject after dispatch.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// accessionId carries eight stacked HiXClassIdAttribute entries, one per listed class id.
		/// They are metadata only; the method forwards the single reference without reading them.
		/// </summary>
		public async Task<bool> CanRequestForSharingInformationAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG2"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG3"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG4"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG5"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("WI_DOCUMENT"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULTMDOC")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference accessionId)
		{
			// A single descriptor for accessionId. Its declared type is HiXObjectReference
			// whichever class the reference names.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"CanRequestForSharingInformationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/CanRequestForSharingInformation",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/CanRequestForSharingInformationResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("accessionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), accessionId),
				},
				typeof(bool),
				default(bool)
			);
			// Unboxed to bool; null or a non-bool result faults the task.
			return (bool)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// accessionId carries the same eight class-id attributes as
		/// CanRequestForSharingInformationAsync, and a configuration reference and view options are
		/// added.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetRequestForSharingInformationAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG2"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG3"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG4"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG5"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("WI_DOCUMENT"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULTMDOC")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference accessionId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULCONF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference configId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// Three descriptors in signature order: accessionId, configId, options.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetRequestForSharingInformationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetRequestForSharingInformation",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetRequestForSharingInformationResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("accessionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), accessionId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("configId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), configId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)
			);
			// Reference cast to ExchangeObject.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same accessionId attributes as the other sharing operations, sent with view options
		/// only.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> AddRequestForSharingInformationAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG2"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG3"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG4"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LAB_L_AANVRG5"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("WI_DOCUMENT"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULTMDOC")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference accessionId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// Two descriptors: accessionId then options.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"AddRequestForSharingInformationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/AddRequestForSharingInformation",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/AddRequestForSharingInformationResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("accessionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), accessionId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)
			);
			// Returned as ExchangeObject; null passes through.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// data is a byte array forwarded as an argument alongside the configuration reference and
		/// view options. A null or empty array reaches the delegate as given, with no length or
		/// content check here.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> AddDraftDocumentAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULCONF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference configId, byte[] data, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// The data descriptor declares typeof(byte[]); order is configId, data, options.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"AddDraftDocumentAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/AddDraftDocument",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/AddDraftDocumentResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("configId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), configId),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("data", typeof(byte[]), data),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)
			);
			// Cast to ExchangeObject after the awaited dispatch.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// One of the two operations here with no result value, so it returns a plain Task.
		/// documents is a HiXCollectionReference, not a single reference, and bodyPart and
		/// laterality are marked HiXParameter(AllowNull = true).
		/// </summary>
		public async Task ConvertDraftDocumentToMultimediaDocumentAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULTDRFT")] ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference documents, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULTCATE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference category, [ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull = true), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_BODYPARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference bodyPart, [ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull = true), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_LATERALITY")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference laterality, string documentName)
		{
			// For an operation without a result, the descriptor records typeof(void) and null as
			// its default value, where the others record their return type and default(T).
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"ConvertDraftDocumentToMultimediaDocumentAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/ConvertDraftDocumentToMultimediaDocument",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/ConvertDraftDocumentToMultimediaDocumentResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("documents", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference), documents),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("category", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), category),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("bodyPart", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), bodyPart),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("laterality", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), laterality),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("documentName", typeof(string), documentName),
				},
				typeof(void),
				null
			);
			// The delegate's result is awaited and discarded, so any value it returns is ignored.
			// Exceptions from the delegate still propagate to the caller through this await.
			await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The parameter is named draftid in lower case, and its descriptor string copies that
		/// spelling exactly.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetDraftDocumentAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULTDRFT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference draftid, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// draftid then options, in signature order.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetDraftDocumentAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetDraftDocument",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetDraftDocumentResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("draftid", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), draftid),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)
			);
			// Returned as ExchangeObject.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes a collection reference of drafts and returns no value, like
		/// ConvertDraftDocumentToMultimediaDocumentAsync.
		/// </summary>
		public async Task SetDraftDocumentsStatusToExpiredAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULTDRFT")] ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference documents)
		{
			// Recorded with typeof(void) and a null default, matching the other no-result
			// operation.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"SetDraftDocumentsStatusToExpiredAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/SetDraftDocumentsStatusToExpired",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/SetDraftDocumentsStatusToExpiredResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("documents", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference), documents),
				},
				typeof(void),
				null
			);
			// Awaited for completion and faults only; the returned object is dropped.
			await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Parameters are named config and accession, without an Id suffix, and the descriptor
		/// strings match those names. accession carries two class-id attributes and data is
		/// forwarded as the given byte array.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> AddDraftDocumentForOrderOrFunctionAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULCONF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference config, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("ORDERCOM_ORDER"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference accession, byte[] data, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// Four descriptors in signature order: config, accession, data, options.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"AddDraftDocumentForOrderOrFunctionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/AddDraftDocumentForOrderOrFunction",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/AddDraftDocumentForOrderOrFunctionResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("config", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), config),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("accession", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), accession),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("data", typeof(byte[]), data),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)
			);
			// Cast to ExchangeObject after dispatch.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The operation name uses "Orders" in the plural, unlike the singular "Order" in the two
		/// neighbouring operations. The action URIs copy that spelling exactly.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMultimediaDocumentsForOrdersOrFunctionAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("ORDERCOM_ORDER"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference accession, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			// accession then options, matching the signature.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetMultimediaDocumentsForOrdersOrFunctionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultimediaDocumentsForOrdersOrFunction",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultimediaDocumentsForOrdersOrFunctionResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("accession", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), accession),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)
			);
			// Returned as ExchangeCollection.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes the same accession reference as GetMultimediaDocumentsForOrdersOrFunctionAsync but
		/// returns a single object, with view options instead of query options.
		/// </summary>
		public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetMultimediaResultForOrderOrFunctionAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("ORDERCOM_ORDER"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference accession, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// Two descriptors: accession then options, the latter typed ServiceViewOptions.
			var methodInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
				"GetMultimediaResultForOrderOrFunctionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultimediaResultForOrderOrFunction",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMultiMediaService/GetMultimediaResultForOrderOrFunctionResponse",
				new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
				{
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("accession", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), accession),
					new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)
			);
			// Reference cast to ExchangeObject; null passes through and an unrelated type throws
			// InvalidCastException inside the task.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc(methodInfo).ConfigureAwait(false);
		}
	}
}
