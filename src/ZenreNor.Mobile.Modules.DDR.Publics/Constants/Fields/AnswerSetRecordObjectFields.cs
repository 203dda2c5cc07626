/*
 * Holds the key of the answer set record field named TypeItem.
 */
namespace ZenreNor.Mobile.Modules.DDR.Publics.Constants.Fields
{
	public class AnswerSetRecordObjectFields
	{
        public const string TypeItem = "TypeItem";
	}
}
