namespace ZenreNor.PlatformServices.PatientRecord.Contracts
{
    /// <summary>
    /// Class identifiers used by the HiXClassId attributes on the workspace contracts; changing a
    /// value changes the class every operation using it declares.
    /// </summary>
    public static class PatientRecordsClassIds
    {
        /// <summary>
        /// Favorieten lijsten
        /// </summary>
        public const string ClassIdFavoriteListLogic = "DOSSIER_LIJST";

        public const string ClassIdFavoriteListObjectLogic = "DOSSIER_LIJSTOBJ";

        /// <summary>
        /// Favoriete lijsten
        /// </summary>
        public const string ClassIdFavoListUserLogic = "DOSSIER_LIJSTGEB";

        /// <summary>
        /// Dossier probleem
        /// </summary>
        public const string DossierProblem = "DOSSIER_DOSSPRBLM";

        /// <summary>
        /// Generiek dossier
        /// </summary>
        public const string GenericDossier = "DOSSIER_GENDOSS";

        /// <summary>
        /// Patiënt is daar om medische gegevens van op te slaan
        /// </summary>
        public const string Patient = "PATIENT_PATIENT";

        /// <summary>
        /// Bevat opties voor de werklijst, filters etc etc
        /// </summary>
        public const string Worksetting = "DOSSIER_WERKSETTING";

        public const string WorksettingObject = "DOSSIER_WSOBJECT";


        public const string NavigationBase = "SHELL_NAVBASE";


        /// <summary>
        /// Returned by GetWorkspacePatients and accepted back by GetWorkspaceItemsForPatient, so
        /// both sides rely on this one value.
        /// </summary>
        public const string WorkspacePatient = "DOSSIER_WSPATIENT";


        /// <summary>
        /// Het werklijstitem
        /// </summary>
        public const string WorkspaceItem = "DOSSIER_WSITEM";

        /// <summary>
        /// Voor het filtereren van werklijsten
        /// </summary>
        public const string CounterDefinitionType = "DOSSIER_CDTYPE";

        /// <summary>
        /// Returned by GetWorkspaceDateFilterOptions and passed back as the
        /// workspaceDateFilterOption argument.
        /// </summary>
        public const string WorkspaceDateFilterOption = "DOSSIER_WSDATEOPTION";

        /// <summary>
        /// Returned by GetCounterFilterOptions and passed back as the counters collection of
        /// GetWorkspacePatients.
        /// </summary>
        public const string WorkspaceCounterFilter = "DOSSIER_WCFILTER";

        /// <summary>
        /// Class of the options returned by GetWorkspaceSourceFilterOptions.
        /// </summary>
        public const string UniversalWorkspaceSource = "DOSSIER_UWSOURCE";

        /// <summary>
        /// Class of the workspace definition passed to the workspace operations.
        /// </summary>
        public const string WorkspaceDefinition = "DOSSIER_WSDEF";
    }
}
