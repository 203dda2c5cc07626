/*
 * Choice list model with a sort flag and two filtered views of its items: one without expired
 * items, one without free values.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
	public interface IChoiceList : IObjectModel
	{
		bool Sort { get; }
		IEnumerable<IChoiceListItem> ChoiceListItemsWithoutExpired { get; }
		IEnumerable<IChoiceListItem> ChoiceListItemsWithoutFreeValue { get; }
	}
}
