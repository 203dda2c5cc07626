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
	/// The hospital location data type
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1304:Non-private readonly fields must begin with upper-case letter", Justification = "By convention")]
	[Model(HixClassId)]
	public class HospitalLocation : ObjectModel, IHospitalLocation
	{
		private const string _classId = "CSZISLIB_LOCCODE";
		private const string _locationCodeFieldName = "LocatiecodeCode";
		private const string _descriptionFieldName = "Omschrijving";


		/// <summary>
		/// Exchange class ID of the hospital location data type
		/// </summary>
		public const string HixClassId = _classId;

		/// <summary>
		/// Initializes a new instance of the <see cref="HospitalLocation" /> class.
		/// </summary>
		/// <param name="dataSource">The data source this model should create a model from.</param>
		/// <exception cref="ArgumentNullException"><paramref name="dataSource" /> is <c>null</c>.</exception>
		public HospitalLocation(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Gets the location code.
		/// </summary>
		public string LocationCode => this[_locationCodeFieldName].Value as string;

		/// <summary>
		/// Gets the description of the hospital location.
		/// </summary>
		public string Description => this[_descriptionFieldName].DisplayValue;

		/// <summary>
		/// Gets the string in the format '{omschrijving} ({locationcode})' if both omschrijving and locationcode are set, '{omschrijving}' if omschrijving is set but location code isn't. Returns an empty string when the string values of both omschrijving and locatiecode are empty.
		/// </summary>
		public string LookupDisplayValue => !string.IsNullOrEmpty(this[_descriptionFieldName].Value as string) || !string.IsNullOrEmpty(LocationCode)
			? !string.IsNullOrWhiteSpace(LocationCode)
				? Description + " (" + LocationCode + ")"
				: Description
			: string.Empty;
	}
}
