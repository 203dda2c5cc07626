/*
 * Wraps a DOSSIER_EPDDIAG exchange object and exposes its episode collection items, edit and
 * delete flags, registration type code and description.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using static ZenreNor.PlatformServices.Shared.SharedConstants;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models
{
	[Model( "DOSSIER_EPDDIAG" )]
	public class DcrRegistration : ObjectModel, IDcrRegistration
	{
		#region Constructors
		public DcrRegistration( ExchangeObject dataSource ) : base( dataSource )
		{
		}
		#endregion

		#region Properties
		public IEnumerable<IIcpcEpisodeCollectionItem> EpisodeCollectionItems => BaseUtil.ObjectModelFieldValueToCollection<IIcpcEpisodeCollectionItem>( this[ "ICPCEPISODECOL" ] );

		/// <summary>
		/// Unlike CanDelete, this reads the flag with a direct cast and has no default.
		/// </summary>
		public bool CanEdit => (bool) this[ "CanEditObject" ].Value;

		/// <summary>
		/// Defaults to true when the field or its value is missing.
		/// </summary>
		public bool CanDelete => ( (bool?) this[ "CanDeleteObject" ]?.Value ) ?? true;

		public string RegistrationTypeCode => this[ "HoofdDiagnoseRelatieCode" ]?.Value as string;

		/// <summary>
		/// Uses the field's DisplayValue rather than its raw Value.
		/// </summary>
		public string Description => this[ "Description" ]?.DisplayValue;
		#endregion
	}
}
