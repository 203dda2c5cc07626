using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Diagnostics.CodeAnalysis;

namespace ZenreNor.Mobile.Modules.SystemResources.Models
{
	/// <summary>
	/// The agency data type
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1304:Non-private readonly fields must begin with upper-case letter", Justification = "By convention")]
	public class Agency : ObjectModel, IAgency
	{
		private const string _classId = "CSZISLIB_TBI";
		private const string _agencyCodeFieldName = "InstantieCode";
		private const string _searchCodeFieldName = "ZoekCode";
		private const string _vektisCodeFieldName = "VektisCode";
		private const string _nameFieldName = "Naam";

		/// <summary>
		/// Exchange class ID of the agency data type
		/// </summary>
		public const string HixClassId = _classId;

		/// <summary>
		/// Initializes a new instance of the <see cref="Agency" /> class.
		/// </summary>
		/// <param name="dataSource">The data source this model should create a model from.</param>
		/// <exception cref="ArgumentNullException"><paramref name="dataSource" /> is <c>null</c>.</exception>
		public Agency(ExchangeObject dataSource) : base(dataSource)
        {
        }

		/// <summary>
		/// Gets the agency code.
		/// </summary>
		public string AgencyCode => this[_agencyCodeFieldName].DisplayValue;

		/// <summary>
		/// Gets the search code.
		/// </summary>
		public string SearchCode => this[_searchCodeFieldName].DisplayValue;

		/// <summary>
		/// Gets the vektis code
		/// </summary>
		public string VektisCode => this[_vektisCodeFieldName].DisplayValue;

		/// <summary>
		/// Gets the name of the agency.
		/// </summary>
		public string Name => this[_nameFieldName].DisplayValue;

		/// <summary>
		/// Gets the string in the format '{Naam} ({Code})' if both Naam and Code are set, '{Naam}' if Naam is set, but Code isn't.
		/// Returns an empty string when the String values of both Naam and Code are set to empty string.
		/// </summary>
		public string LookupDisplayValue => !string.IsNullOrEmpty(this[_nameFieldName].Value as string) || !string.IsNullOrEmpty(this[_agencyCodeFieldName].Value as string)
			? !string.IsNullOrWhiteSpace(AgencyCode)
				? Name + " (" + AgencyCode + ")"
				: Name
			: string.Empty;
	}
}
