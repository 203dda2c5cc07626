/*
 * Holds one annotation point as X and Y floats. Each is cached on its first successful read from
 * the field of the same name and can be overwritten through its setter.
 */
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models.Annotations
{
    [Model("MULTIMED_MOB_POINT")]
    [DataContract]
    public class MobileAnnotationPoint : ObjectModel, IMobileAnnotationPoint
    {
        #region IMobileAnnotationPoint

        private float? _x;
        /// <inheritdoc />
        public float X
        {
            get
            {
                // Only a boxed float fills the cache. With no value set and the field missing or
                // of another type, reading X throws InvalidOperationException from .Value; Y
                // behaves the same.
                if (!_x.HasValue && this["X"].Value is float x)
                    _x = x;
                return _x.Value;
            }
            set => _x = value;
        }

        private float? _y;
        /// <inheritdoc />
        public float Y
        {
            get
            {
                if (!_y.HasValue && this["Y"].Value is float y)
                    _y = y;
                return _y.Value;
            }
            set => _y = value;
        }

        #endregion

        #region constructor

        public MobileAnnotationPoint() { }

        #endregion
    }
}
