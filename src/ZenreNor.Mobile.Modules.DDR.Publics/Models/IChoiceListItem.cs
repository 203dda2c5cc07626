/*
 * Choice list item that adds a sequence string, a numeric score and an expired flag to the base
 * item.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
	public interface IChoiceListItem : IObjectModel, IChoiceListItemBase
	{
		string Sequence { get; }
	    double Score { get; }
	    bool IsExpired { get; }
	}
}
