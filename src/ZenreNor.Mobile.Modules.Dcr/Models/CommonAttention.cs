/*
 * Wraps an exchange object and exposes its DIAG_ID and Description fields as strings.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models
{
	public class CommonAttention : ObjectModel, ICommonAttention
	{
		#region Constructors
		public CommonAttention( ExchangeObject obj ) : base( obj ) {}
		#endregion

		#region Properties
		/// <summary>
		/// Gives an empty string, never null, when the field is missing or its value is not a
		/// string.
		/// </summary>
		public string Id => this["DIAG_ID"]?.Value as string ?? string.Empty;

		public string DisplayText => this["Description"]?.Value as string ?? string.Empty;
		#endregion
	}
}
