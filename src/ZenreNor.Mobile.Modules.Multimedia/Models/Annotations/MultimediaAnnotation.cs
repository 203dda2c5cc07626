/*
 * Wraps an exchange object and exposes its "Annotaties" field as one string. This is the item type
 * DdrAnnotation wraps each entry of its annotation collection in.
 */
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models.Annotations
{
    /// <summary>
    /// Represents a multimedia annotation.
    /// </summary>
    [DataContract]
    [Model("MULTIMED_MMANNOTA")]
    public class MultimediaAnnotation : ObjectModel, IMultimediaAnnotation
    {
        /// <inheritdoc />
        public MultimediaAnnotation(ExchangeObject dataSource) : base(dataSource) { }

        #region IMultimediaAnnotation

        string _annotations;
        /// <inheritdoc />
        public string Annotations
        {
            get
            {
                // The property has no setter, so only the field fills the cache. While the cached
                // value is null or "", the field is read again on each access.
                if (string.IsNullOrEmpty(_annotations) && this["Annotaties"].Value is string annotations)
                    _annotations = annotations;
                return _annotations;
            }
        }

        #endregion
    }
}
