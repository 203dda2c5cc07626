namespace ZenreNor.Mobile.Modules.Multimedia.Publics
{
    /// <summary>
    /// The kinds of multimedia actions, named by the code of their action type; the other names stand for the same kinds.
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// Taking photos for documents (action type code DOCF).
        /// </summary>
        DOCF,

        /// <summary>
        /// Taking a passport photo (action type code PASF).
        /// </summary>
        PASF,

        /// <summary>
        /// Recording audio (action type code ARPA).
        /// </summary>
        ARPA,

        /// <summary>
        /// The same as <see cref="DOCF"/>.
        /// </summary>
        CAMERA_ACTION = DOCF,

        /// <summary>
        /// The same as <see cref="PASF"/>.
        /// </summary>
        PASSPORT_PHOTO_ACTION = PASF,

        /// <summary>
        /// The same as <see cref="PASF"/>.
        /// </summary>
        PassportPhoto = PASF,

        /// <summary>
        /// The same as <see cref="PASF"/>.
        /// </summary>
        TakePassportPhoto = PASF,

        /// <summary>
        /// The same as <see cref="PASF"/>.
        /// </summary>
        PassportFixed = PASF,

        /// <summary>
        /// The same as <see cref="ARPA"/>.
        /// </summary>
        AudioRecording = ARPA
    }
}
