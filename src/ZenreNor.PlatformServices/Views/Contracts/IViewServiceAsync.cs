/*
 * Declares the asynchronous form of a view service contract whose operations look up, search,
 * read, save, reset and delete views and their items. The contract and every operation carry an
 * explicit Name without the Async suffix, so the exposed names stay IViewService, GetViewByName
 * and so on, whatever the .NET method names are. Parameters are flagged as accepting null only
 * where HiXParameter sets AllowNull to true; the others have no such flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Views.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IViewService")]
    public interface IViewServiceAsync
    {
        /// <summary>
        /// This operation requires a minimum security level of EncryptionRequired, as do
        /// GetViewItem and GetViewId; the other operations set no level.
        /// </summary>
        [OperationContract(Name = "GetViewByName"), RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.EncryptionRequired)]
        Task<ViewObject> GetViewByNameAsync([HiXParameter(AllowNull = true)] string viewUri, string classId, string viewMode);

        [OperationContract(Name = "FindViews")]
        Task<List<ViewObject>> FindViewsAsync([HiXParameter(AllowNull = true)] string classId, string viewMode, ViewType viewType);

        /// <summary>
        /// Takes the same parameters as FindViews plus a searchText that may be null; distinct
        /// operation names mean neither relies on overloading.
        /// </summary>
        [OperationContract(Name = "FindViewsWithSearchText")]
        Task<List<ViewObject>> FindViewsWithSearchTextAsync([HiXParameter(AllowNull = true)] string classId, string viewMode, ViewType viewType, [HiXParameter(AllowNull = true)] string searchText);

        [OperationContract(Name = "FindViewItems")]
        Task<List<ViewItem>> FindViewItemsAsync(string fileType, string viewMode);

        /// <summary>
        /// Pairs with FindViewItems the same way FindViewsWithSearchText pairs with FindViews.
        /// </summary>
        [OperationContract(Name = "FindViewItemsWithSearchText")]
        Task<List<ViewItem>> FindViewItemsWithSearchTextAsync(string fileType, string viewMode, [HiXParameter(AllowNull = true)] string searchText);

        /// <summary>
        /// Takes no arguments and returns every structure entry at once, keyed by string.
        /// </summary>
        [OperationContract(Name = "GetViewStructure")]
        Task<Dictionary<string, ViewStructure>> GetViewStructureAsync();

        [OperationContract(Name = "GetViewStructureItem")]
        Task<ViewStructureItem> GetViewStructureItemAsync(string viewUri, string viewMode);

        [OperationContract(Name = "GetViewContent")]
        Task<string> GetViewContentAsync(string viewUri, string viewMode);

        [OperationContract(Name = "GetViewContentForType")]
        Task<string> GetViewContentForTypeAsync(string viewUri, string viewMode, string fileType);

        [OperationContract(Name = "GetViewItem"), RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.EncryptionRequired)]
        Task<ViewItem> GetViewItemAsync(string viewUri, string viewMode, string fileType);

        /// <summary>
        /// The only operation that sends file content; the others send just identifiers or
        /// references.
        /// </summary>
        [OperationContract(Name = "SaveView")]
        Task<bool> SaveViewAsync(string viewUri, string viewMode, string fileType, string fileContent);

        [OperationContract(Name = "ResetViewToDefault")]
        Task<bool> ResetViewToDefaultAsync(string viewUri, string viewMode);

        [OperationContract(Name = "DeleteView")]
        Task<bool> DeleteViewAsync(string viewUri, string viewMode);

        /// <summary>
        /// The reference parameter is tagged with the class id "ZP_VIEW".
        /// </summary>
        [OperationContract(Name = "GetViewId"), RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.EncryptionRequired)]
        Task<ViewId> GetViewIdAsync([HiXClassId("ZP_VIEW")] HiXObjectReference viewId);
    }
}
