namespace ZenreNor.Mobile.Modules.Dossier.Constants {
    /// <summary>
    /// Class ids of the dossier objects the service call definitions return.
    /// </summary>
    internal static class ObjectClassIds {
        /// <summary>
        /// Favorite list.
        /// </summary>
        public const string DossierLijst = "DOSSIER_LIJST";

        /// <summary>
        /// Object (patient) on a favorite list.
        /// </summary>
        public const string DossierLijstobj = "DOSSIER_LIJSTOBJ";

        /// <summary>
        /// Counter definition type of the workspace filter.
        /// </summary>
        public const string DossierCdtype = "DOSSIER_CDTYPE";

        /// <summary>
        /// Counter filter option of the workspace.
        /// </summary>
        public const string DossierWcfilter = "DOSSIER_WCFILTER";

        /// <summary>
        /// Core data (kerngegeven).
        /// </summary>
        public const string DossierKerngegeven = "DOSSIER_KERNGEGEVEN";

        /// <summary>
        /// Core data group (kerngroep).
        /// </summary>
        public const string DossierKerngroep = "DOSSIER_KERNGROEP";

        /// <summary>
        /// Patient diagnosis.
        /// </summary>
        public const string DossierEpddiag = "DOSSIER_EPDDIAG";
    }
}
