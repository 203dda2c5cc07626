/*
 * Field-name keys for an answer set object: its records, the set itself, and an edit permission
 * flag.
 */
namespace ZenreNor.Mobile.Modules.DDR.Publics.Constants.Fields
{
	public class AnswerSetObjectFields
	{
	    public const string AnswerSetRecords = "AnswerSetRecords";
	    public const string AnswerSet = "AnswerSet";
	    public const string CanEditAnswerSet = "CanEditAnswerSet";
	}
}
