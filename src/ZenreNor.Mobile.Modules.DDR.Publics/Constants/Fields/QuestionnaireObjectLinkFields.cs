/*
 * Keys for a questionnaire object link. Only CopyHistory uses its member name as its key.
 */
namespace ZenreNor.Mobile.Modules.DDR.Publics.Constants.Fields
{
	public class QuestionnaireObjectLinkFields
	{
		public const string LinkedObjectClassId = "Alias";
		public const string CopyHistory = "CopyHistory";
		public const string Questionnaire = "Vragenlijst";
	}
}
