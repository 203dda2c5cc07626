/*
 * Holds the drawing settings of one annotation: canvas size, type, colours and stroke width. Each
 * property keeps a private cache that its getter fills from the field of the same name on the
 * first read that finds the cache empty. The setter only overwrites the cache and never writes the
 * field. Once a value is set or loaded, the cache wins over the field value.
 */
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models.Annotations
{
    [ClassId("MULTIMED_MOB_ANN")]
    [DataContract]
    public class MobileAnnotation : ObjectModel, IMobileAnnotation
    {
        #region IMobileAnnotation

        /// <summary>
        /// Cache for CanvasWidth, despite its name.
        /// </summary>
        private int? _canvasImage;
        /// <inheritdoc />
        [DataMember]
        public int CanvasWidth
        {
            get
            {
                // Only a boxed int fills the cache. If nothing was set and the field is null or
                // holds another numeric type, _canvasImage stays empty and reading .Value throws
                // InvalidOperationException.
                if (!_canvasImage.HasValue && this["CanvasWidth"].Value is int width)
                    _canvasImage = width;
                return _canvasImage.Value;
            }
            set => _canvasImage = value;
        }

        private int? _canvasHeight;
        /// <inheritdoc />
        [DataMember]
        public int CanvasHeight
        {
            get
            {
                if (!_canvasHeight.HasValue && this["CanvasHeight"].Value is int height)
                    _canvasHeight = height;
                return _canvasHeight.Value;
            }
            set => _canvasHeight = value;

        }

        private string _type;
        /// <inheritdoc />
        [DataMember]
        public string Type
        {
            get
            {
                // For strings the cache counts as empty when it is null or "". Setting Type to ""
                // therefore does not stick: the next read replaces it with the field value if one
                // exists.
                if (string.IsNullOrEmpty(_type) && this["Type"].Value is string type)
                    _type = type;
                return _type;
            }
            set => _type = value;
        }

        private string _foregroundColor;
        /// <inheritdoc />
        [DataMember]
        public string ForegroundColor
        {
            get
            {
                if (string.IsNullOrEmpty(_foregroundColor) && this["ForegroundColor"].Value is string foregroundColor)
                    _foregroundColor = foregroundColor;
                return _foregroundColor;
            }
            set => _foregroundColor = value;
        }

        private string _backgroundColor;
        /// <inheritdoc />
        [DataMember]
        public string BackgroundColor
        {
            get
            {
                if (string.IsNullOrEmpty(_backgroundColor) && this["BackgroundColor"].Value is string backgroundColor)
                    _backgroundColor = backgroundColor;
                return _backgroundColor;
            }
            set => _backgroundColor = value;
        }

        private float? _strokeWidth;
        /// <inheritdoc />
        [DataMember]
        public float StrokeWidth
        {
            get
            {
                // The field must hold a boxed float. A double or int value does not match the
                // pattern, so without a prior set the read throws from .Value.
                if (!_strokeWidth.HasValue && this["StrokeWidth"].Value is float strokeWidth)
                    _strokeWidth = strokeWidth;
                return _strokeWidth.Value;
            }
            set => _strokeWidth = value;
        }

        #endregion

        #region constructor

        public MobileAnnotation() { }

        #endregion
    }
}
