/*
 * Object model that exposes a sequence of treelay items.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
	public interface IItemsBase : IObjectModel
	{
	    IEnumerable<ITreelayItem> Items { get; }
    }
}
