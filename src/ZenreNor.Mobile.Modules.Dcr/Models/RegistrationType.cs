/*
 * Wraps a DOSSIER_DIAGRELS exchange object and exposes its code and description.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models
{
	[Model( "DOSSIER_DIAGRELS" )]
	public class RegistrationType : ObjectModel, IRegistrationType
	{
		#region Constructors
		public RegistrationType( ExchangeObject dataSource ) : base( dataSource )
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Both properties give null, not an empty string, when the field is missing or not a
		/// string. Description reads the "Omschrijving" field.
		/// </summary>
		public string Code => this[ "Code" ]?.Value as string;
		public string Description => this[ "Omschrijving" ]?.Value as string;
		#endregion
	}
}
