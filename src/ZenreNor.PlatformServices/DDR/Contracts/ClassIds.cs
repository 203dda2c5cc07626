/*
 * Holds string class identifiers as compile-time constants. The service and data contracts pass
 * them to HiXClassId attributes to state which class a HiXObjectReference, a return value or an
 * exchange collection must refer to.
 */
namespace ZenreNor.PlatformServices.DDR.Contracts
{
    /// <summary>
    /// Attribute arguments must be constants, so these stay const. Const values are copied into
    /// every assembly compiled against them, so changing one means rebuilding those callers.
    /// </summary>
    public class ClassIds
    {
        public const string AnswerSetObject = "VRLIJST_ANSWERSETOBJ";
        public const string AnswerSetRecordObject = "VRLIJST_ANSWERSETROB";
        public const string Questionnaire = "VRLIJST_LIJSTDEF";
        public const string QuestionnaireItem = "VRLIJST_TREELAY";
        public const string Answer = "VRLIJST_VROPSLG";
        public const string AnswerSet = "VRLIJST_LSTOPSLG";
        public const string AnswerOverviewTemplate = "VRLIJST_BEASJAB";
        public const string OverviewDateIndication = "VRLIJST_OVWDATEIND";
        public const string RecurrencePatternDefinition = "ORDERCOM_TKPATRNI";
        public const string ObjectFieldAnswer = "VRLIJST_OBJFIELDANSW";
        public const string QuestionnaireObjectLink = "VRLIJST_OBJ_ASSO";
        public const string AilmentTranslation = "STAMBOOM_AILMTRANS";
        public const string FamilyTreeTempMember = "STAMBOOM_TEMPLID";
        public const string FamilyTreeTempResearch = "STAMBOOM_TEMPONDZ";
        public const string PredefinedTextClassId = "PDTEXT_PREDEFTEX";
        public const string PredefinedTextExecutorClassId = "PDTEXT_EXECUTOR";
        public const string PredefinedTextDictionaryLinkClassId = "PDTEXT_DICLINK";
    }
}
