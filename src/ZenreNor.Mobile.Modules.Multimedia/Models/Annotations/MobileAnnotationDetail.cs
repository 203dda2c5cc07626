/*
 * Holds the point list of an annotation detail. Points caches the "Points" field value on the
 * first read, but only when that value already is an ObservableCollection of points; any other
 * enumerable leaves the cache null. The same instance is returned afterwards, so edits to it stay
 * visible until the setter replaces it.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models.Annotations
{
    [DataContract]
    [Model("MULTIMED_MOB_DETAIL")]
    public class MobileAnnotationDetail : ObjectModel, IMobileAnnotationDetail
    {
        #region IMobileAnnotationDetail

        private ObservableCollection<IMobileAnnotationPoint> _points;
        /// <inheritdoc />
        public ObservableCollection<IMobileAnnotationPoint> Points
        {
            get
            {
                if (_points == null && this["Points"].Value is ObservableCollection<IMobileAnnotationPoint> points)
                    _points = points;
                return _points;
            }
            set => _points = value;
        }

        #endregion

        #region constructor

        public MobileAnnotationDetail() { }

        #endregion
    }
}
