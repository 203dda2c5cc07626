/*
 * Holds the ordered points of a drawn annotation path. Points works the same way as in
 * MobileAnnotationDetail: the getter caches the field value, and the setter replaces the cache.
 */
using System.Collections.ObjectModel;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models.Annotations
{
    [Model("MULTIMED_MOB_PATH")]
    public class MobileAnnotationPath : ObjectModel, IMobileAnnotationPath
    {
        #region IMobileAnnotationPath

        private ObservableCollection<IMobileAnnotationPoint> _points;
        /// <inheritdoc />
        public ObservableCollection<IMobileAnnotationPoint> Points
        {
            get
            {
                // A field holding a list or array rather than an ObservableCollection is not
                // picked up, and null is returned.
                if (_points == null && this["Points"].Value is ObservableCollection<IMobileAnnotationPoint> points)
                    _points = points;
                return _points;
            }
            set => _points = value;
        }

        #endregion

        #region constructor

        public MobileAnnotationPath() { }

        #endregion
    }
}
