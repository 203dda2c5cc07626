/*
 * Holds the string keys for two answer fields, sub answer sets and the description.
 */
namespace ZenreNor.Mobile.Modules.DDR.Publics.Constants.Fields
{
	public class AnswerFields
	{
	    public const string SubAnswerSets = "SubAnswerSets";
		public const string AnswerDescription = "AnswerDescription";
	}
}
