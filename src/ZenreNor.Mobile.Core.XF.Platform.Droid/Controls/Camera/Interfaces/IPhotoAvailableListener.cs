namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera.Interfaces
{
    // ReSharper disable once InconsistentNaming
    interface IPhotoAvailableListener
    {
        /// <summary>
        /// Gets the captured photo as raw bytes.
        /// </summary>
        void SavePhoto(byte[] photo);
    }
}
