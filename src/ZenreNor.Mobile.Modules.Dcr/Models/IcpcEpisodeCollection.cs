/*
 * Wrapper for a CODELYST_ICPCEPCO exchange object that adds nothing beyond the base ObjectModel.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models
{
	[Model( "CODELYST_ICPCEPCO" )]
	public class IcpcEpisodeCollection : ObjectModel, IIcpcEpisodeCollection
	{
		#region Constructors
		public IcpcEpisodeCollection( ExchangeObject dataSource ) : base( dataSource )
		{
		}
		#endregion
	}
}
