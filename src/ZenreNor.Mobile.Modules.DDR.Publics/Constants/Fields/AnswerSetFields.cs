/*
 * Maps four answer set field names to stored keys. None of these keys match their member names.
 */
namespace ZenreNor.Mobile.Modules.DDR.Publics.Constants.Fields
{
	public class AnswerSetFields
	{
	    public const string ListId = "LijstID";
	    public const string List = "Lijst";
	    public const string AnswersByStatus = "AntwoordenlijstAlsStatus";
	    public const string DateTime = "DatumTijd";
	}
}
