using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// The parameters of a call for filtered multimedia documents.
    /// </summary>
    public interface IServiceCallDefinitionParameters
    {
        /// <summary>
        /// The data template of the call.
        /// </summary>
        string DataTemplate { get; }

        /// <summary>
        /// The view of the call.
        /// </summary>
        string ViewName { get; }

        /// <summary>
        /// The filters of the call.
        /// </summary>
        FilterSet FilterSet { get; }

        /// <summary>
        /// The page size of the call.
        /// </summary>
        int PageSize { get; }
    }
}
