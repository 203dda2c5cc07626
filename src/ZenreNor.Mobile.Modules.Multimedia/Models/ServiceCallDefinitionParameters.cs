/*
 * Carries the settings of a service call (data template, view name, filter set and page size) as
 * plain settable properties. It also holds a small persistable wrapper whose Data is the HiX
 * object reference it stores.
 */
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
    public class ServiceCallDefinitionParameters : IServiceCallDefinitionParameters
    {
        /// <inheritdoc />
        public string DataTemplate { get; set; }

        /// <inheritdoc />
        public string ViewName { get; set; }

        /// <inheritdoc />
        public FilterSet FilterSet { get; set; }

        /// <inheritdoc />
        public int PageSize { get; set; }

        /// <summary>
        /// Every parameter is optional. With none given, the strings and the filter set are null
        /// and the page size is 0.
        /// </summary>
        public ServiceCallDefinitionParameters(string dataTemplate = null, string viewName = null, 
            FilterSet filterSet = null, int pageSize = 0)
        {
            this.DataTemplate = dataTemplate;
            this.ViewName = viewName;
            this.FilterSet = filterSet;
            this.PageSize = pageSize;
        }
    }

    /// <inheritdoc />
    internal class PersistedHiXObjectReference : ISupportsPersistency
    {
        /// <inheritdoc />
        public object Data => this.HixObjectId;

        /// <inheritdoc />
        public string ObjectId { get; set; }

        /// <inheritdoc />
        [DataMember]
        public HiXObjectReference HixObjectId { get; set; }
    }
}
