using System.Collections.Generic;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Views.Contracts
{
    /// <summary>
    /// Interface containing methods for retrieving and saving views.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IViewService
    {
        /// <summary>
        /// Retrieves a view by name, without the user having to know or provide any type information reflecting the metadata.
        /// This should be the preferred method for retrieving non-specific views in a UI environment.
        /// </summary>
        /// <param name="classId">Class id</param>
        /// <param name="viewUri">View uri</param>
        /// <returns>%ViewObject</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        ViewObject GetViewByName([HiXParameter(AllowNull = true)] string viewUri, string classId, string viewMode);

        /// <summary>
        /// Retrieves all meta-data available for the requested views, without the view contents
        /// </summary>
        /// <param name="classId">Class for which to retrieve the views</param>
        /// <param name="viewMode">View mode of the views to retrieve</param>
        /// <returns>IList of %ViewObject</returns>
        [OperationContract]
        List<ViewObject> FindViews([HiXParameter(AllowNull=true)] string classId, string viewMode, ViewType viewType);

        /// <summary>
        /// Retrieves a list of views, based on their name and a search query
        /// </summary>
        /// <param name="classId">Name of classId</param>
        /// <param name="searchText">Search query</param>
        /// <param name="viewMode">View mode of the views to retrieve</param>
        [OperationContract]
        List<ViewObject> FindViewsWithSearchText([HiXParameter(AllowNull=true)] string classId, string viewMode, ViewType viewType, [HiXParameter(AllowNull=true)] string searchText);

        /// <summary>
        /// Retrieves all view items available for the requested file type, without the view code
        /// </summary>
        /// <param name="fileType">filetype for which to retrieve the views</param>
        /// <returns>IList of %ViewItem</returns>
        [OperationContract]
        List<ViewItem> FindViewItems(string fileType, string viewMode);

        /// <summary>
        /// Retrieves a list of view items, based on their name and a search query
        /// </summary>
        /// <param name="fileType">Name of filetype</param>
        /// <param name="viewMode">View mode of the views to retrieve</param>
        /// <param name="searchText">Search query</param>
        /// <returns>IList of %ViewItem</returns>
        [OperationContract]
        List<ViewItem> FindViewItemsWithSearchText(string fileType, string viewMode, [HiXParameter(AllowNull = true)] string searchText);

        /// <summary>
        /// Retrieves the complete viewStructure for the entire application
        /// </summary>
        /// <returns>Mapping between view mode and ViewStructure</returns>
        /// <remarks>
        /// Although views are segregated into view modes; the ViewStructure is requested for all modes at once.
        /// </remarks>
        [OperationContract]
        Dictionary<string, ViewStructure> GetViewStructure();

        /// <summary>
        /// Retrieves a specific ViewStructureItem based on its view uri.
        /// This can thus be used to retrieve details for only a specific ViewStructureItem.
        /// </summary>
        [OperationContract]
        ViewStructureItem GetViewStructureItem(string viewUri, string viewMode);

        /// <summary>
        /// Retrieves the content of the requested view.
        /// </summary>
        /// <param name="viewUri">Unique uri of the view</param>
        /// <param name="viewMode">View mode of the view</param>
        [OperationContract]
        string GetViewContent(string viewUri, string viewMode);

        /// <summary>
        /// Retrieves the content of the requested view for the given file type
        /// </summary>
        /// <param name="viewUri">The unique uri of the view</param>
        /// <param name="viewMode">The view mode of the view</param>
        /// <param name="fileType">The file type of the view item</param>
        [OperationContract]
        string GetViewContentForType(string viewUri, string viewMode, string fileType);

        /// <summary>
        /// Retrieves a specific view item
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        ViewItem GetViewItem(string viewUri, string viewMode, string fileType);

        /// <summary>
        /// Saves a view's code to the platform services
        /// </summary>
        /// <remarks>Returns true if a new file is created because it didn't exist</remarks>
        [OperationContract]
        bool SaveView(string viewUri, string viewMode, string fileType, string fileContent);

        /// <summary>
        /// Resets the given view to default
        /// </summary>
        /// <param name="viewUri">Uri of the view</param>
        /// <param name="viewMode">Viewmode of view</param>
        /// <returns>Returns true if the function detected the view could be reset and did so</returns>
        [OperationContract]
        bool ResetViewToDefault(string viewUri, string viewMode);

        /// <summary>
        /// Deletes the view with the given uri and mode
        /// </summary>
        /// <param name="viewUri">Uri of the view</param>
        /// <param name="viewMode">Mode of the view</param>
        [OperationContract]
        bool DeleteView(string viewUri, string viewMode);

        /// <summary>
        /// Retrieves the unique ViewId which is built using the Uri and the ViewMode.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        ViewId GetViewId([HiXClassId("ZP_VIEW")] HiXObjectReference viewId);
    }
}
