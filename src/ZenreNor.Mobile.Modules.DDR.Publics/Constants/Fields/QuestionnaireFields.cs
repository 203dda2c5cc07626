/*
 * Keys for questionnaire fields. Only Items uses its member name as its key.
 */
namespace ZenreNor.Mobile.Modules.DDR.Publics.Constants.Fields
{
	public class QuestionnaireFields
	{
	    public const string Items = "Items";
	    public const string Name = "Naam";
		public const string QuestionnaireObjectLink = "Koppeling";
	}
}
