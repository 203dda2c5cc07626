/*
 * Wraps an episode exchange object and reads its id, remark, external code, start date and
 * attention flag.
 */
using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models
{
	public class PrimaryCareEpisode : ObjectModel, IPrimaryCareEpisode
	{
		#region Constructors
		public PrimaryCareEpisode( ExchangeObject obj ) : base( obj ) {}
		#endregion

		#region Properties
		/// <summary>
		/// The string fields give an empty string when the field is missing or not a string.
		/// </summary>
		public string Id => this[ "DIAG_ID" ]?.Value as string ?? string.Empty;
		public string Remark => this[ "Remark" ]?.Value as string ?? string.Empty;
		public string ExternalCode => this[ "ExternalCode" ]?.Value as string ?? string.Empty;

		public DateTime? StartDate => (DateTime?) this[ "PrimaryCareEpisodeDate" ]?.Value;

		/// <summary>
		/// Gives false when the AttentionValue field is missing.
		/// </summary>
		public bool AttentionValue => this[ "AttentionValue" ] != null && (bool) this[ "AttentionValue" ].Value;
		#endregion
	}
}
