using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Camera
{
    /// <summary>
    /// The camera choices a user keeps between uses of the camera (flash mode and zoom), stored per user under
    /// the object id "CameraSettings". Serialized by data contract, so only DataMember properties are stored.
    /// </summary>
    [DataContract]
    public class CameraSettings : ISupportsPersistency
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CameraSettings"/> class, for the serializer.
        /// </summary>
        public CameraSettings()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraSettings"/> class.
        /// </summary>
        /// <param name="flashMode">The flash mode.</param>
        /// <param name="zoom">The zoom factor.</param>
        public CameraSettings(CameraFlashMode flashMode, double zoom)
        {
            FlashMode = flashMode;
            Zoom = zoom;
        }

        /// <summary>
        /// Gets the id the settings are stored under: one record per user.
        /// </summary>
        public string ObjectId => nameof(CameraSettings);

        /// <summary>
        /// Gets the stored data: the settings themselves.
        /// </summary>
        public object Data => this;

        /// <summary>
        /// Gets or sets the flash mode.
        /// </summary>
        [DataMember]
        public CameraFlashMode FlashMode { get; set; }

        /// <summary>
        /// Gets or sets the zoom factor.
        /// </summary>
        [DataMember]
        public double Zoom { get; set; }
    }
}
