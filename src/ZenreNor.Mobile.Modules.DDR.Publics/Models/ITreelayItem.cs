/*
 * Treelay item model that ties together a configuration object, a question and a questionnaire,
 * with a flag that marks list items.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
    public interface ITreelayItem : IObjectModel
    {
        IBaseConfiguration ConfigurationObject { get; }
	    IQuestion Question { get; }
        IQuestionnaire Questionnaire { get; }
		bool IsList { get; }
    }
}
