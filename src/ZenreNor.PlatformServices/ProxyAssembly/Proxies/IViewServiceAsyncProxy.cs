/*
 * Implements the view service contract by turning every call into an ActionInfo descriptor and
 * handing it to a delegate supplied at construction, so the proxy holds no transport logic of its
 * own. Callers first obtain the factory through NewProxyDelegate or call NewProxy directly,
 * passing a synchronous and an asynchronous work delegate; the contract methods can be used only
 * after that. Each method records its operation name, a request and a response action URI, its
 * arguments as named and typed entries in contract order, the expected result type and a final
 * value. It then awaits the asynchronous delegate and casts the returned object to the contract's
 * return type.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Views.Contracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync"/>.
    /// </summary>
    public sealed class IViewServiceAsyncProxy : ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Gets the delegate to the method that creates the proxy.
        /// </summary>
        /// <returns>The proxy factory delegate.</returns>
        public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;
        /// <summary>
        /// Gets a new proxy instance.
        /// </summary>
        /// <param name="workFunc">Delegate that executes the service operation.</param>
        /// <param name="workAsyncFunc">Delegate that executes the service operation asynchronously.</param>
        /// <returns>The proxy instance.</returns>
        public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc)
        {
            // The instance is returned typed as IServiceProxy, so a caller that wants the view
            // operations must cast it to IViewServiceAsync, which this class also implements.
            return new IViewServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Readonly and set once in the constructor; every contract method in this class calls the
        /// asynchronous delegate rather than this one.
        /// </summary>
        private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
        /// <summary>
        /// Every contract method awaits this delegate with its ActionInfo and expects back an
        /// object whose runtime type matches the result type recorded in that descriptor.
        /// </summary>
        private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, Task<object>> _workAsyncFunc;
        
        /// <summary>
        /// Gets a new instance of <see cref="IViewServiceAsyncProxy"/>.
        /// </summary>
        /// <param name="workFunc">Delegate that executes the service operation.</param>
        /// <param name="workAsyncFunc">Delegate that executes the service operation asynchronously.</param>
        public IViewServiceAsyncProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc)
        {
            // Both delegates are stored as given, without a null check; a null asynchronous
            // delegate only surfaces as a NullReferenceException when the first contract method
            // invokes it.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        /// <summary>
        /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync.GetViewByNameAsync(System.String,System.String,System.String)"/>
        /// </summary>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ViewObject> GetViewByNameAsync([HiXParameter(AllowNull=(true))] string viewUri, string classId, string viewMode)
        {
            // The parameter names are string literals that must stay in step with the C# parameter
            // names and their order, because they are the only names the delegate receives;
            // renaming a parameter without editing its string leaves the descriptor out of step.
            // The final argument is null here and in every other reference-returning method, and
            // false in the bool-returning ones.
            ActionInfo action = new ActionInfo("GetViewByNameAsync", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/GetViewByName", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/GetViewByNameResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ActionParameterInfo("classId", typeof(string), classId),
                        new ActionParameterInfo("viewMode", typeof(string), viewMode)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ViewObject), null);
            // ConfigureAwait(false) lets the continuation resume without returning to the caller's
            // captured synchronization context, so a caller that blocks on the returned task does
            // not wait on its own context. Any exception thrown by the delegate, or faulting its
            // task, propagates to the awaiting caller unchanged.
            var result = await _workAsyncFunc(action).ConfigureAwait(false);
            // A direct cast rather than an as conversion: a null result yields a null ViewObject,
            // while an object of any other type throws InvalidCastException.
            return (ZenreNor.PlatformServices.Shared.Protocol.ViewObject)result;
        }
        /// <summary>
        /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync.FindViewsAsync(System.String,System.String,ZenreNor.PlatformServices.Shared.Protocol.ViewType)"/>
        /// </summary>
        public async Task<List<ZenreNor.PlatformServices.Shared.Protocol.ViewObject>> FindViewsAsync([HiXParameter(AllowNull=(true))] string classId, string viewMode, ZenreNor.PlatformServices.Shared.Protocol.ViewType viewType)
        {
            // viewType is recorded with its enum type, so the delegate receives the boxed enum
            // value together with that type. Only classId carries the AllowNull attribute in this
            // method's signature.
            ActionInfo action = new ActionInfo("FindViewsAsync", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/FindViews", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/FindViewsResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("classId", typeof(string), classId),
                        new ActionParameterInfo("viewMode", typeof(string), viewMode),
                        new ActionParameterInfo("viewType", typeof(ZenreNor.PlatformServices.Shared.Protocol.ViewType), viewType)}, typeof(List<ZenreNor.PlatformServices.Shared.Protocol.ViewObject>), null);
            var result = await _workAsyncFunc(action).ConfigureAwait(false);
            // The delegate must return an actual List of ViewObject; another collection type, such
            // as an array or a different IEnumerable, fails this cast with InvalidCastException.
            return (System.Collections.Generic.List<ZenreNor.PlatformServices.Shared.Protocol.ViewObject>)result;
        }
        /// <summary>
        /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync.FindViewsWithSearchTextAsync(System.String,System.String,ZenreNor.PlatformServices.Shared.Protocol.ViewType,System.String)"/>
        /// </summary>
        public async Task<List<ZenreNor.PlatformServices.Shared.Protocol.ViewObject>> FindViewsWithSearchTextAsync([HiXParameter(AllowNull=(true))] string classId, string viewMode, ZenreNor.PlatformServices.Shared.Protocol.ViewType viewType, [HiXParameter(AllowNull=(true))] string searchText)
        {
            // Same shape as FindViewsAsync with searchText appended as the fourth entry. Both
            // classId and searchText are marked AllowNull in the signature, while viewMode and
            // viewType are not.
            ActionInfo action = new ActionInfo("FindViewsWithSearchTextAsync", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/FindViewsWithSearchText", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/FindViewsWithSearchTextResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("classId", typeof(string), classId),
                        new ActionParameterInfo("viewMode", typeof(string), viewMode),
                        new ActionParameterInfo("viewType", typeof(ZenreNor.PlatformServices.Shared.Protocol.ViewType), viewType),
                        new ActionParameterInfo("searchText", typeof(string), searchText)}, typeof(List<ZenreNor.PlatformServices.Shared.Protocol.ViewObject>), null);
            var result = await _workAsyncFunc(action).ConfigureAwait(false);
            return (System.Collections.Generic.List<ZenreNor.PlatformServices.Shared.Protocol.ViewObject>)result;
        }
        /// <summary>
        /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync.FindViewItemsAsync(System.String,System.String)"/>
        /// </summary>
        public async Task<List<ViewItem>> FindViewItemsAsync(string fileType, string viewMode)
        {
            // Neither parameter carries the AllowNull attribute here. The result type is written
            // fully qualified in typeof but names the same ViewItem list the method signature
            // returns.
            ActionInfo action = new ActionInfo("FindViewItemsAsync", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/FindViewItems", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/FindViewItemsResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("fileType", typeof(string), fileType),
                        new ActionParameterInfo("viewMode", typeof(string), viewMode)}, typeof(List<ZenreNor.PlatformServices.Views.Contracts.ViewItem>), null);
            var result = await _workAsyncFunc(action).ConfigureAwait(false);
            // The cast requires a List of ViewItem, matching the typeof recorded in the
            // descriptor; a null result passes through as a null list.
            return (System.Collections.Generic.List<ZenreNor.PlatformServices.Views.Contracts.ViewItem>)result;
        }
        /// <summary>
        /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync.FindViewItemsWithSearchTextAsync(System.String,System.String,System.String)"/>
        /// </summary>
        public async Task<List<ViewItem>> FindViewItemsWithSearchTextAsync(string fileType, string viewMode, [HiXParameter(AllowNull=(true))] string searchText)
        {
            // Mirrors FindViewItemsAsync with searchText appended as the third entry, and
            // searchText is the only parameter here marked AllowNull.
            ActionInfo action = new ActionInfo("FindViewItemsWithSearchTextAsync", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/FindViewItemsWithSearchText", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/FindViewItemsWithSearchTextResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("fileType", typeof(string), fileType),
                        new ActionParameterInfo("viewMode", typeof(string), viewMode),
                        new ActionParameterInfo("searchText", typeof(string), searchText)}, typeof(List<ZenreNor.PlatformServices.Views.Contracts.ViewItem>), null);
            var result = await _workAsyncFunc(action).ConfigureAwait(false);
            return (System.Collections.Generic.List<ZenreNor.PlatformServices.Views.Contracts.ViewItem>)result;
        }
        /// <summary>
        /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync.GetViewStructureAsync()"/>
        /// </summary>
        public async Task<System.Collections.Generic.Dictionary<string, ZenreNor.PlatformServices.Views.Contracts.ViewStructure>> GetViewStructureAsync()
        {
            // The operation takes no arguments, so an empty array is passed rather than null,
            // keeping the parameter list present for the delegate.
            ActionInfo action = new ActionInfo("GetViewStructureAsync", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/GetViewStructure", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/GetViewStructureResponse", new ActionParameterInfo[0], typeof(Dictionary<string, ViewStructure>), null);
            var result = await _workAsyncFunc(action).ConfigureAwait(false);
            // The result must be a Dictionary keyed by string with ViewStructure values; any other
            // map type fails this cast.
            return (System.Collections.Generic.Dictionary<string, ZenreNor.PlatformServices.Views.Contracts.ViewStructure>)result;
        }
        /// <summary>
        /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync.GetViewStructureItemAsync(System.String,System.String)"/>
        /// </summary>
        public async Task<ZenreNor.PlatformServices.Views.Contracts.ViewStructureItem> GetViewStructureItemAsync(string viewUri, string viewMode)
        {
            // Takes the same viewUri and viewMode pair used by GetViewContentAsync,
            // ResetViewToDefaultAsync and DeleteViewAsync, recorded in that order.
            ActionInfo action = new ActionInfo("GetViewStructureItemAsync", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/GetViewStructureItem", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/GetViewStructureItemResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ActionParameterInfo("viewMode", typeof(string), viewMode)}, typeof(ZenreNor.PlatformServices.Views.Contracts.ViewStructureItem), null);
            var result = await _workAsyncFunc(action).ConfigureAwait(false);
            return (ZenreNor.PlatformServices.Views.Contracts.ViewStructureItem)result;
        }
        /// <summary>
        /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync.GetViewContentAsync(System.String,System.String)"/>
        /// </summary>
        public async Task<string> GetViewContentAsync(string viewUri, string viewMode)
        {
            // The result type is string, so the delegate's object is cast straight to string.
            ActionInfo action = new ActionInfo("GetViewContentAsync", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/GetViewContent", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/GetViewContentResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ActionParameterInfo("viewMode", typeof(string), viewMode)}, typeof(string), null);
            var result = await _workAsyncFunc(action).ConfigureAwait(false);
            // A null result is returned as a null string; a non-string object throws
            // InvalidCastException.
            return (string)result;
        }
        /// <summary>
        /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync.GetViewContentForTypeAsync(System.String,System.String,System.String)"/>
        /// </summary>
        public async Task<string> GetViewContentForTypeAsync(string viewUri, string viewMode, string fileType)
        {
            // Identical to GetViewContentAsync except that fileType is appended as the third
            // entry, in the same position as in GetViewItemAsync and SaveViewAsync.
            ActionInfo action = new ActionInfo("GetViewContentForTypeAsync", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/GetViewContentForType", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/GetViewContentForTypeResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ActionParameterInfo("viewMode", typeof(string), viewMode),
                        new ActionParameterInfo("fileType", typeof(string), fileType)}, typeof(string), null);
            var result = await _workAsyncFunc(action).ConfigureAwait(false);
            return (string)result;
        }
        /// <summary>
        /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync.GetViewItemAsync(System.String,System.String,System.String)"/>
        /// </summary>
        public async Task<ZenreNor.PlatformServices.Views.Contracts.ViewItem> GetViewItemAsync(string viewUri, string viewMode, string fileType)
        {
            // Uses the same three arguments in the same order as GetViewContentForTypeAsync, but
            // expects a ViewItem back instead of a string.
            ActionInfo action = new ActionInfo("GetViewItemAsync", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/GetViewItem", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/GetViewItemResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ActionParameterInfo("viewMode", typeof(string), viewMode),
                        new ActionParameterInfo("fileType", typeof(string), fileType)}, typeof(ZenreNor.PlatformServices.Views.Contracts.ViewItem), null);
            var result = await _workAsyncFunc(action).ConfigureAwait(false);
            return (ZenreNor.PlatformServices.Views.Contracts.ViewItem)result;
        }
        /// <summary>
        /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync.SaveViewAsync(System.String,System.String,System.String,System.String)"/>
        /// </summary>
        public async Task<bool> SaveViewAsync(string viewUri, string viewMode, string fileType, string fileContent)
        {
            // The four arguments are recorded in the same order as the signature, with fileContent
            // last. The final argument is false here instead of null, matching the bool result
            // type.
            ActionInfo action = new ActionInfo("SaveViewAsync", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/SaveView", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/SaveViewResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ActionParameterInfo("viewMode", typeof(string), viewMode),
                        new ActionParameterInfo("fileType", typeof(string), fileType),
                        new ActionParameterInfo("fileContent", typeof(string), fileContent)}, typeof(bool), false);
            var result = await _workAsyncFunc(action).ConfigureAwait(false);
            // This is an unboxing conversion: if the delegate returns null it throws
            // NullReferenceException, and if it returns a boxed value of another type, such as an
            // int, it throws InvalidCastException, so the delegate must return a boxed bool.
            return (bool)result;
        }
        /// <summary>
        /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync.ResetViewToDefaultAsync(System.String,System.String)"/>
        /// </summary>
        public async Task<bool> ResetViewToDefaultAsync(string viewUri, string viewMode)
        {
            // Shape follows SaveViewAsync, bool result type and false final argument included, but
            // with only the viewUri and viewMode pair.
            ActionInfo action = new ActionInfo("ResetViewToDefaultAsync", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/ResetViewToDefault", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/ResetViewToDefaultResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ActionParameterInfo("viewMode", typeof(string), viewMode)}, typeof(bool), false);
            var result = await _workAsyncFunc(action).ConfigureAwait(false);
            // Same unboxing rule as SaveViewAsync: the delegate must return a boxed bool, not null
            // or another value type.
            return (bool)result;
        }
        /// <summary>
        /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync.DeleteViewAsync(System.String,System.String)"/>
        /// </summary>
        public async Task<bool> DeleteViewAsync(string viewUri, string viewMode)
        {
            // Built the same way as ResetViewToDefaultAsync; only the operation name and the two
            // action URIs differ.
            ActionInfo action = new ActionInfo("DeleteViewAsync", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/DeleteView", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/DeleteViewResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ActionParameterInfo("viewMode", typeof(string), viewMode)}, typeof(bool), false);
            var result = await _workAsyncFunc(action).ConfigureAwait(false);
            // A null or non-bool result throws here while unboxing, exactly as in the other
            // bool-returning methods.
            return (bool)result;
        }
        /// <summary>
        /// Proxy for <see cref="ZenreNor.PlatformServices.Views.Contracts.IViewServiceAsync.GetViewIdAsync(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference)"/>
        /// </summary>
        public async Task<ZenreNor.PlatformServices.Views.Contracts.ViewId> GetViewIdAsync([HiXClassId("ZP_VIEW")] HiXObjectReference viewId)
        {
            // The single HiXObjectReference argument is placed into the descriptor as given; the
            // HiXClassId attribute on the parameter is not copied into the ActionParameterInfo.
            ActionInfo action = new ActionInfo("GetViewIdAsync", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/GetViewId", @"http://schemas.zenrenor.example/platformservices/servicecontract/IViewService/GetViewIdResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("viewId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), viewId)}, typeof(ZenreNor.PlatformServices.Views.Contracts.ViewId), null);
            var result = await _workAsyncFunc(action).ConfigureAwait(false);
            // The descriptor records ViewId as the result type, so the delegate must return that
            // type or null.
            return (ZenreNor.PlatformServices.Views.Contracts.ViewId)result;
        }
    }
}
