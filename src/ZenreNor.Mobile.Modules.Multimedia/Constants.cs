namespace ZenreNor.Mobile.Modules.Multimedia
{
    /// <summary>
    /// Class to provide central location for more general constant values
    /// </summary>
    public static class Constants
    {
        #region ThumbnailStyle
        /// <summary>
        /// Thumbnail style normally used for icons
        /// "ICO"
        /// </summary>
        public const string ThumbnailStyle_Icon = "ICO";

        /// <summary>
        /// Thumbnail style normally used for images or photos
        /// "IMG"
        /// </summary>
        public const string ThumbnailStyle_Image = "IMG";
        #endregion

        #region VirtualMimeTypes
        /// <summary>
        /// Description of a virtual document containing a .pdf file
        /// </summary>
        public const string VirtualMimeType_PDF = "application/pdf";

        /// <summary>
        /// Description of a virtual document containing a .tiff file
        /// </summary>
        public const string VirtualMimeType_TIFF = "image/tiff";

        /// <summary>
        /// Description of a virtual document containing a .doc file
        /// </summary>
        public const string VirtualMimeType_DOC = "application/msword";

        /// <summary>
        /// Description of a virtual document containing a .docx file
        /// </summary>
        public const string VirtualMimeType_DOCX = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";

        /// <summary>
        /// Description of a virtual document containing a .xls file
        /// </summary>
        public const string VirtualMimeType_XLS = "application/vnd.ms-excel";

        /// <summary>
        /// Description of a virtual document containing a .xlsx file
        /// </summary>
        public const string VirtualMimeType_XLSX = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";

        /// <summary>
        /// Description of a virtual document containing a .rtf file
        /// </summary>
        public const string VirtualMimeType_RTF = "application/richtext";

        /// <summary>
        /// Description of a virtual document containing a .msg file
        /// </summary>
        public const string VirtualMimeType_MSG = "application/vnd.ms-outlook";        
        #endregion

        #region ActionType
        /// <summary>
        ///  Returns the ActionType for taking a passphoto. 
        /// </summary>
        public const string ActionTypePassportPhoto = "PASF";

        /// <summary>
        /// Returns the ActionType for taking a photo. 
        /// </summary>
        public const string ActionTypePhoto = "DOCF";

        /// <summary>
        /// Returns the ActionType for taking audio.
        /// </summary>
        public const string ActionTypeAudio = "ARPA";

        #endregion
        /// <summary>
        /// ECG modality code.
        /// </summary>
        public const string ModalityCodeEcg = "ECG";
    }
}
