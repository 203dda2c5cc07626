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
	/// The location data type
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1304:Non-private readonly fields must begin with upper-case letter", Justification = "By convention")]
	[Model(HixClassId)]
	public class Location : ObjectModel, ILocation
	{
		private const string _classId = "CSZISLIB_LOCATION";
		private const string _descriptionFieldName = "Description";
		private const string _locationIdFieldName = "LocationId";

		/// <summary>
		/// Exchange class ID of the location data type
		/// </summary>
		public const string HixClassId = _classId;

		/// <summary>
		/// Gets the location description
		/// </summary>
		public string Description => this[_descriptionFieldName]?.Value?.ToString();

		/// <summary>
		/// Gets the location id
		/// </summary>
		public string LocationId => this[_locationIdFieldName]?.Value?.ToString();

		/// <summary>
		/// Initializes a new instance of the <see cref="Location" /> class.
		/// </summary>
		/// <param name="dataSource">The data source this model should create a model from.</param>
		/// <exception cref="ArgumentNullException"><paramref name="dataSource" /> is <c>null</c>.</exception>
		public Location(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}
