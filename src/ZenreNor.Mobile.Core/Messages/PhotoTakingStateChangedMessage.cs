namespace ZenreNor.Mobile.Core.Messages
{
    /// <summary>Message sent when the camera starts or stops taking a photo.</summary>
    public sealed class PhotoTakingStateChangedMessage : IMessage
    {
        /// <summary>Initializes a new instance with the new photo taking state.</summary>
        public PhotoTakingStateChangedMessage(bool isTakingPhoto)
        {
            IsTakingPhoto = isTakingPhoto;
        }

        /// <summary>Gets whether a photo is being taken.</summary>
        public bool IsTakingPhoto { get; }
    }
}
