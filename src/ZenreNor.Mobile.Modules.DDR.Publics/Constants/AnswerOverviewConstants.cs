/*
 * Fixed strings for the DDR module, grouped into four classes: server class identifiers, data
 * template names, view paths and one-letter type codes for answer set records. ClassIds,
 * DataTemplates and AnswerSetRecordObjectTypeItems hold const values, while Views holds static
 * fields whose values are built at run time.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Constants
{
	/// <summary>
	/// These are const, so each value is copied into any assembly that uses it. Changing a value
	/// means rebuilding those assemblies.
	/// </summary>
	public class ClassIds
	{
	    public const string WorkflowConfiguration = "VRLIJST_WORKFLOWCONF";
	    public const string PatientSubDossier = "DOSSIER_PATSDOSS";
		public const string Patient = "PATIENT_PATIENT";
		public const string Admittance = "OPNAME_OPNAME";
		public const string OR = "OK_OKINFO";
		public const string AnswerOverviewTemplate = "VRLIJST_BEASJAB";
		public const string Questionnaire = "VRLIJST_LIJSTDEF";
		public const string AnswerSet = "VRLIJST_LSTOPSLG";
		public const string QuestionnaireObjectLink = "VRLIJST_OBJ_ASSO";
		public const string Answer = "VRLIJST_VROPSLG";
		public const string ObjectFieldConfiguration = "VRLIJST_OBJFCONF";
		public const string ObjectFieldAnswer = "VRLIJST_OBJFIELDANSW";
		public const string LogicLookupConfiguration = "VRLIJST_LDLCONF";
		public const string MultiAnswerSetsConfiguration = "VRLIJST_MASCONF";
	}

	public class DataTemplates
	{
		public const string AnswerSetObjectTemplate = "AnswerSetObjectTemplate";
		public const string AnswerSetObjectTemplateV2 = "AnswerSetObjectTemplate_v2";
		public const string AnswerOverviewTemplate = "AnswerOverviewTemplate";
		public const string AnswerOverviewTemplateV2 = "AnswerOverviewTemplate_v2";
        public const string StartableQuestionnaireTreeMobileV2 = "StartableQuestionnaireTreeMobile_v2";
		public const string Questionnaire = "Questionnaire";
        public const string HistoryQuestionnaire = "HistoricalQuestionnaire";
		public const string AnswerSetResult = "AnswerSetResult";
		public const string StartableQuestionnaire = "StartableQuestionnaire";
		public const string QuestionnaireObjectLink = "QuestionnaireObjectLink";
	}

	public class Views
	{
		/// <summary>
		/// These are static fields, not consts. Each is built when the Views type is first
		/// initialized, by joining ApplicationInfo.ApplicationViewFolder directly to a name, with
		/// no separator added between them.
		/// </summary>
		public static string AnswerOverviewTemplate = ApplicationInfo.ApplicationViewFolder + "AnswerOverviewTemplate";
		public static string AnswerSetByTemplateView = ApplicationInfo.ApplicationViewFolder + "AnswerSetByTemplate";
		public static string AnswerSetObjectView = ApplicationInfo.ApplicationViewFolder + "AnswerSetObjectView";
		public static string QuestionnaireView = ApplicationInfo.ApplicationViewFolder + "Questionnaire";
		public static string AnswerSetResultView = ApplicationInfo.ApplicationViewFolder + "AnswerSetResult";
	}

    /// <summary>
    /// Each code is a single letter and is also const, so callers that compare against it keep the
    /// old letter until they are rebuilt.
    /// </summary>
    public class AnswerSetRecordObjectTypeItems
    {
        public const string Questionnaire = "L";
        public const string Question = "V";
        public const string Summary = "S";
    }
}
