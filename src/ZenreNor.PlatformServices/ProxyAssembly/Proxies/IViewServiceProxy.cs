#pragma warning disable 1591

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies {
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using ZenreNor.PlatformServices.Views.Contracts;
    using System;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Implements both the contract and IServiceProxy, so one object can be handed out as either.
    /// Calls share nothing except the delegates, so each call stands alone.
    /// </summary>
    public sealed class IViewServiceProxy : ZenreNor.PlatformServices.Views.Contracts.IViewService, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy {
        
        /// <summary>
        /// Synchronous handler that receives each ActionInfo and returns the raw result object.
        /// Every contract method below invokes it exactly once and casts its result.
        /// </summary>
        private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
        
        /// <summary>
        /// Asynchronous counterpart that returns the result wrapped in a task. It is stored from
        /// the constructor alongside the synchronous handler.
        /// </summary>
        private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;
        
        /// <summary>
        /// Wraps NewProxy in a CreateServiceProxyDelegate, so code holding only that delegate type
        /// can build this proxy from a pair of work functions.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate() {
            return new ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate(IViewServiceProxy.NewProxy);
        }
        
        /// <summary>
        /// Factory with the CreateServiceProxyDelegate shape. It returns the new proxy typed as
        /// IServiceProxy rather than as the view contract.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc) {
            return new IViewServiceProxy(workFunc, workAsyncFunc);
        }
        
        /// <summary>
        /// Neither delegate is checked for null here. A null workFunc is accepted and only surfaces
        /// as a NullReferenceException when a contract method first invokes it.
        /// </summary>
        public IViewServiceProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc) {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }
        
        /// <summary>
        /// The three string arguments enter the ActionInfo in signature order, each tagged with its
        /// parameter name and typeof(string). The response identifier is the request identifier
        /// with "Response" appended, and every method here follows that pattern.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ViewObject GetViewByName([ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull=true)] string viewUri, string classId, string viewMode) {
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetViewByName", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/GetViewByName", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/GetViewByNameResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("classId", typeof(string), classId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewMode", typeof(string), viewMode)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ViewObject), null);
            // This is a reference cast, so a null result is returned as null. A result of any
            // other type throws InvalidCastException here rather than inside the handler.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ViewObject)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// viewType is an enum, so it is boxed into the argument list, and its declared type is
        /// recorded as ViewType rather than as an integer type.
        /// </summary>
        public System.Collections.Generic.List<ZenreNor.PlatformServices.Shared.Protocol.ViewObject> FindViews([ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull=true)] string classId, string viewMode, ZenreNor.PlatformServices.Shared.Protocol.ViewType viewType) {
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("FindViews", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/FindViews", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/FindViewsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("classId", typeof(string), classId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewMode", typeof(string), viewMode),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewType", typeof(ZenreNor.PlatformServices.Shared.Protocol.ViewType), viewType)}, typeof(System.Collections.Generic.List<ZenreNor.PlatformServices.Shared.Protocol.ViewObject>), null);
            // The cast requires the handler to produce exactly a List<ViewObject>. An array or
            // another IList throws InvalidCastException, and null passes through to the caller in
            // place of an empty list.
            return ((System.Collections.Generic.List<ZenreNor.PlatformServices.Shared.Protocol.ViewObject>)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes the same three arguments as FindViews with searchText appended fourth, keeping
        /// signature order. searchText is marked AllowNull and is passed on unchanged.
        /// </summary>
        public System.Collections.Generic.List<ZenreNor.PlatformServices.Shared.Protocol.ViewObject> FindViewsWithSearchText([ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull=true)] string classId, string viewMode, ZenreNor.PlatformServices.Shared.Protocol.ViewType viewType, [ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull=true)] string searchText) {
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("FindViewsWithSearchText", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/FindViewsWithSearchText", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/FindViewsWithSearchTextResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("classId", typeof(string), classId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewMode", typeof(string), viewMode),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewType", typeof(ZenreNor.PlatformServices.Shared.Protocol.ViewType), viewType),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("searchText", typeof(string), searchText)}, typeof(System.Collections.Generic.List<ZenreNor.PlatformServices.Shared.Protocol.ViewObject>), null);
            return ((System.Collections.Generic.List<ZenreNor.PlatformServices.Shared.Protocol.ViewObject>)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Two string arguments and a List&lt;ViewItem&gt; result. The short ViewItem name in the
        /// signature and the fully qualified type in the ActionInfo denote the same class, so the
        /// cast below matches the declared return type.
        /// </summary>
        public System.Collections.Generic.List<ViewItem> FindViewItems(string fileType, string viewMode) {
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("FindViewItems", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/FindViewItems", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/FindViewItemsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("fileType", typeof(string), fileType),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewMode", typeof(string), viewMode)}, typeof(System.Collections.Generic.List<ZenreNor.PlatformServices.Views.Contracts.ViewItem>), null);
            return ((System.Collections.Generic.List<ZenreNor.PlatformServices.Views.Contracts.ViewItem>)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Extends FindViewItems with searchText as the third argument. Only searchText carries the
        /// AllowNull marker.
        /// </summary>
        public System.Collections.Generic.List<ViewItem> FindViewItemsWithSearchText(string fileType, string viewMode, [ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull=true)] string searchText) {
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("FindViewItemsWithSearchText", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/FindViewItemsWithSearchText", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/FindViewItemsWithSearchTextResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("fileType", typeof(string), fileType),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewMode", typeof(string), viewMode),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("searchText", typeof(string), searchText)}, typeof(System.Collections.Generic.List<ZenreNor.PlatformServices.Views.Contracts.ViewItem>), null);
            return ((System.Collections.Generic.List<ZenreNor.PlatformServices.Views.Contracts.ViewItem>)(this._workFunc(actionInfo)));
        }
        
        public System.Collections.Generic.Dictionary<string, ViewStructure> GetViewStructure() {
            // With no parameters, the ActionInfo receives an empty ActionParameterInfo array
            // rather than null, so the argument list itself is never null.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetViewStructure", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/GetViewStructure", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/GetViewStructureResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[0], typeof(System.Collections.Generic.Dictionary<string, ZenreNor.PlatformServices.Views.Contracts.ViewStructure>), null);
            // The dictionary is returned as the handler built it, so its key comparison is
            // whatever the handler chose. This differs from ViewStructure.Folders, which creates a
            // case-insensitive dictionary of its own.
            return ((System.Collections.Generic.Dictionary<string, ViewStructure>)(this._workFunc(actionInfo)));
        }
        
        public ViewStructureItem GetViewStructureItem(string viewUri, string viewMode) {
            // Looks up a single ViewStructureItem by the uri and mode pair. A null from the
            // handler is handed back unchanged.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetViewStructureItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/GetViewStructureItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/GetViewStructureItemResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewMode", typeof(string), viewMode)}, typeof(ZenreNor.PlatformServices.Views.Contracts.ViewStructureItem), null);
            return ((ZenreNor.PlatformServices.Views.Contracts.ViewStructureItem)(this._workFunc(actionInfo)));
        }
        
        public string GetViewContent(string viewUri, string viewMode) {
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetViewContent", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/GetViewContent", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/GetViewContentResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewMode", typeof(string), viewMode)}, typeof(string), null);
            // The string result is cast directly, so a handler returning any non-string object
            // throws InvalidCastException at this point.
            return ((string)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Same as GetViewContent with fileType appended as the third argument, which selects the
        /// content for one file type.
        /// </summary>
        public string GetViewContentForType(string viewUri, string viewMode, string fileType) {
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetViewContentForType", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/GetViewContentForType", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/GetViewContentForTypeResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewMode", typeof(string), viewMode),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("fileType", typeof(string), fileType)}, typeof(string), null);
            return ((string)(this._workFunc(actionInfo)));
        }
        
        public ViewItem GetViewItem(string viewUri, string viewMode, string fileType) {
            // Takes the same three arguments in the same order as GetViewContentForType, but
            // expects a ViewItem, which carries the version together with the content.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetViewItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/GetViewItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/GetViewItemResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewMode", typeof(string), viewMode),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("fileType", typeof(string), fileType)}, typeof(ZenreNor.PlatformServices.Views.Contracts.ViewItem), null);
            return ((ZenreNor.PlatformServices.Views.Contracts.ViewItem)(this._workFunc(actionInfo)));
        }
        
        public bool SaveView(string viewUri, string viewMode, string fileType, string fileContent) {
            // The default argument here is false instead of null, matching the bool return type.
            // The methods that return reference types pass null.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("SaveView", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/SaveView", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/SaveViewResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewMode", typeof(string), viewMode),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("fileType", typeof(string), fileType),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("fileContent", typeof(string), fileContent)}, typeof(bool), false);
            // Unboxing to bool needs a boxed bool. A null result throws NullReferenceException and
            // any other boxed type throws InvalidCastException, so the handler must return a real
            // bool for this operation.
            return ((bool)(this._workFunc(actionInfo)));
        }
        
        public bool ResetViewToDefault(string viewUri, string viewMode) {
            // Follows the same bool pattern as SaveView, including the false default and the
            // unboxing rule on the result.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("ResetViewToDefault", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/ResetViewToDefault", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/ResetViewToDefaultResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewMode", typeof(string), viewMode)}, typeof(bool), false);
            return ((bool)(this._workFunc(actionInfo)));
        }
        
        public bool DeleteView(string viewUri, string viewMode) {
            // Also a bool operation, with the same two arguments as ResetViewToDefault in the same
            // order.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("DeleteView", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/DeleteView", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/DeleteViewResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewUri", typeof(string), viewUri),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewMode", typeof(string), viewMode)}, typeof(bool), false);
            return ((bool)(this._workFunc(actionInfo)));
        }
        
        public ZenreNor.PlatformServices.Views.Contracts.ViewId GetViewId([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("ZP_VIEW")] HiXObjectReference viewId) {
            // The single argument is recorded with its declared type, HiXObjectReference. The
            // HiXClassId attribute on the parameter repeats the marker from the contract
            // signature.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetViewId", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/GetViewId", "http://schemas.zenrenor.com/platformservices/servicecontract/IViewService/GetViewIdResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), viewId)}, typeof(ZenreNor.PlatformServices.Views.Contracts.ViewId), null);
            return ((ZenreNor.PlatformServices.Views.Contracts.ViewId)(this._workFunc(actionInfo)));
        }
    }
}

#pragma warning restore 1591
