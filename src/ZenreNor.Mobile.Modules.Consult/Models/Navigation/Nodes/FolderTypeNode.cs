/*
 * Navigation node that Flatten creates for CONSULT_NAVFOLDERTYP content objects; it adds nothing
 * to NodeObject.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models.Navigation.Nodes
{
	public class FolderTypeNode : NodeObject
	{
		public FolderTypeNode(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}
