/*
 * Wrapper for a CODELYST_ICPCEPCI exchange object that links an item to its parent collection.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models
{
	[Model( "CODELYST_ICPCEPCI" )]
	public class IcpcEpisodeCollectionItem : ObjectModel, IIcpcEpisodeCollectionItem
	{
		#region Constructors
		public IcpcEpisodeCollectionItem( ExchangeObject dataSource ) : base( dataSource )
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Casts the COLLECTION field's value to the collection interface.
		/// </summary>
		public IIcpcEpisodeCollection Collection => (IIcpcEpisodeCollection) this[ "COLLECTION" ].Value;
		#endregion
	}
}
