using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Dossier.Constants {
    /// <summary>
    ///     Defines the views in this module.
    /// </summary>
    public static class Views {
        /// <summary>
        ///     View for a dossier problem where the patient record is found like Comment on a worksetting.
        /// </summary>
        public static readonly string DossierProblem = ApplicationInfo.ApplicationViewFolder + nameof(DossierProblem);

        /// <summary>
        ///     Generic view for dossiers.
        /// </summary>
        public static readonly string GenericDossier = ApplicationInfo.ApplicationViewFolder +
                                                       nameof(GenericDossier);

        /// <summary>
        ///     View for an item in a favorites list.
        /// </summary>
        public static readonly string FavoriteListItem =
            ApplicationInfo.ApplicationViewFolder + nameof(FavoriteListItem);

        /// <summary>
        ///     View for a user list item.
        /// </summary>
        public static readonly string UserListItems = ApplicationInfo.ApplicationViewFolder + nameof(UserListItems);

        /// <summary>
        ///     Core view of the patient context content.
        /// </summary>
        public static readonly string PatientContextCore =
            ApplicationInfo.ApplicationViewFolder + nameof(PatientContextCore);

        #region Answerset

        /// <summary>
        ///     Result view for the answerset, using an answerset list.
        /// </summary>
        public static readonly string AnswerSetResultView =
            ApplicationInfo.ApplicationViewFolder + "AnswerSetResult";

        #endregion

        #region Workspace

        /// <summary>
        ///     View for a workspace patient.
        /// </summary>
        public static readonly string WorkspacePatient =
            ApplicationInfo.ApplicationViewFolder + nameof(WorkspacePatient);

        /// <summary>
        ///     View for a workspace item.
        /// </summary>
        public static readonly string WorkspaceItem = ApplicationInfo.ApplicationViewFolder + nameof(WorkspaceItem);

        /// <summary>
        ///     View for a list of workspace item details.
        /// </summary>
        public static readonly string WorkspaceItemDetails =
            ApplicationInfo.ApplicationViewFolder + nameof(WorkspaceItemDetails);

        /// <summary>
        ///     View for a counter definition type.
        /// </summary>
        public static readonly string CounterDefinitionType =
            ApplicationInfo.ApplicationViewFolder + nameof(CounterDefinitionType);

        /// <summary>
        ///     View for a workspace date time filter optiom.
        /// </summary>
        public static readonly string WorkspaceDateFilterOption =
            ApplicationInfo.ApplicationViewFolder + nameof(WorkspaceDateFilterOption);

        /// <summary>
        ///     View for a workspace counter.
        /// </summary>
        public static readonly string WorkspaceCounter =
            ApplicationInfo.ApplicationViewFolder + nameof(WorkspaceCounter);

        #endregion
    }
}
