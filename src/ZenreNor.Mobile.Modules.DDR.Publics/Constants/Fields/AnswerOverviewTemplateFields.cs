/*
 * Names two answer overview template fields; ExpandAllItems maps to a key that differs from its
 * member name.
 */
namespace ZenreNor.Mobile.Modules.DDR.Publics.Constants.Fields
{
	public class AnswerOverviewTemplateFields
	{
	    public const string ExpandAllItems = "ExpandeerItems";
        public const string PatientStatusReport = "PatientStatusReport";
    }
}
