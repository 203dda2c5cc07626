namespace ZenreNor.Mobile.Modules.Consult.Constants
{
    /// <summary>
    /// Contains constants for class id's.
    /// </summary>
    public static class ClassIds
    {
        #region Consult Classes

        /// <summary>
        /// The class id of a consult registration.
        /// </summary>
        public const string ConsultRegistration = "CONSULT_REGISTRATION";

        /// <summary>
        /// The class id of the draft consult registration.
        /// </summary>
        public const string ConsultRegistrationDraft = "CONSULT_REG_DFT";

        /// <summary>
        /// The class id of a consult registration context.
        /// </summary>
        public const string ConsultRegistrationContext = "CONSULT_REGCONTEXT";

        /// <summary>
        /// The class id of the draft of a consult registration context.
        /// </summary>
        public const string ConsultRegistrationContextDraft = "CONSULT_REGCNTXT_DFT";

        /// <summary>
        /// The class id of a consult care instance type.
        /// </summary>
        public const string ConsultCareInstanceType = "CONSULT_CAREINSTANCE";

        /// <summary>
        /// The class id of a consult registration part.
        /// </summary>
        public const string ConsultRegistrationPart = "CONSULT_REGPART";

        /// <summary>
        /// The class id of the draft version of a consult registration part.
        /// </summary>
        public const string ConsultRegistrationPartDraft = "CONSULT_REGPART_DFT";
        
        /// <summary>
        /// The class id of a consult setting.
        /// </summary>
        public const string ConsultSetting = "CONSULT_SETTING";

        /// <summary>
        /// The class id of a consult template.
        /// </summary>
        public const string ConsultTemplate = "CONSULT_TEMPLATE";

        /// <summary>
        /// The class id of a consult access level.
        /// </summary>
        public const string ConsultAccessLevel = "CONSULT_ACCESS";
        
        /// <summary>
        /// The class id of a consult category.
        /// </summary>
        public const string ConsultCategory = "CONSULT_CATEGORY";

        /// <summary>
        /// The class id of a patient sub dossier.
        /// </summary>
        public const string PatientSubDossier = "DOSSIER_PATSDOSS";

        /// <summary>
        /// The class id of a patient dossier.
        /// </summary>
        public const string PatientGenericDossier = "DOSSIER_GENDOSS";

        /// <summary>
        /// The class id of a navigation node (base node).
        /// </summary>
        public const string NavigationNode = "CONSULT_NAVNODE";

        /// <summary>
        /// The class id of a node object. Links the node to multiple objects.
        /// </summary>
        public const string NodeObject = "CONSULT_NODEOBJ";

        /// <summary>
        /// Insert setting log type class id.
        /// </summary>
        public const string InsertSettingLogType = "CONSULT_ACTLOGTYPE";

        /// <summary>
        /// The class id of a navigation object.
        /// </summary>
        public const string NavigationObject = "CONSULT_NAVOBJ";

        /// <summary>
        /// The class id of a consult search history entry.
        /// </summary>
        public const string ConsultSearchHistory = "CONSULT_SEARCHIST";
        #endregion

        #region External classes

        /// <summary>
        /// The class id from the predeftext module that describes a predefined text.
        /// </summary>
        public const string PredefinedText = "PDTEXT_PREDEFTEX";

        /// <summary>
        /// <para>The class id of a navigation folder.</para>
        /// <para>A folder contains navigation nodes. Speciality folders contain folders with navigation nodes per folder type.
        /// Following folder types are relevant:
        /// <example>LATEST_USED: Most recently opened folder</example>
        /// <example>UTUIL_APPLIED: Useful app points</example>
        /// <example>GENERAL_GASTR: General gastroenterological</example>
        /// </para>
        /// </summary>
        public const string NavigationFolder = "CONSULT_NAVFOLDERTYP";

        /// <summary>
        /// The class id of AnswerSetOption.
        /// </summary>
        public const string AnswerSet = "VRLIJST_LSTOPSLG";

        /// <summary>
        /// The class id of an MdcRegistration. 
        /// </summary>
        public const string MdcRegistration = "MDC_REGISTRATION";

        /// <summary>
        /// The class id of a virtual indication.
        /// </summary>
        public const string VirtualIndication = "DCR_VIRTINDI";

        /// <summary>
        /// The class id of an dossier epd diag which is used as an indication.
        /// </summary>
        public const string Indication = "DOSSIER_EPDDIAG";
        
        /// <summary>
        /// The class id of a consult type.
        /// </summary>
        public const string ConsultType = "CONSULT_TYPE";

        /// <summary>
        /// The class id of a DBC.
        /// </summary>
        public const string DBC = "EPISODE_DBCPER";

        /// <summary>
        /// The class id for legacy secondary care filterdata
        /// </summary>
        public const string LegacySecondaryFilterData = "CONSULT_FILTERDAT";
        /// <summary>
        /// The class id primary care filterdata
        /// </summary>
        public const string PrimaryCareFilterData = "CONSULT_PRIFILTERDAT";
        /// <summary>
        /// The class id secondary care filterdata
        /// </summary>
        public const string SecondaryCareFilterData = "CONSULT_SECFILTERDAT";
        #endregion
    }
}
