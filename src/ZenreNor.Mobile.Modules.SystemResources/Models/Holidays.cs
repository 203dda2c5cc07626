using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Diagnostics.CodeAnalysis;

namespace ZenreNor.Mobile.Modules.SystemResources.Models
{
	/// <summary>
	/// Class to hold Holidays
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1304:Non-private readonly fields must begin with upper-case letter", Justification = "By convention")]
	[Model(HixClassId)]
	public class Holidays : ObjectModel, IHolidays
	{
		private const string _holidaysClassId = "HOLIDAYS";

		/// <summary>
		/// Exchange class ID of the holiday
		/// </summary>
		public const string HixClassId = _holidaysClassId;

		/// <summary>
		/// Initializes a new instance of the <see cref="Holidays" /> class from the provided exchange object.
		/// </summary>
		/// <param name="dataSource">The data source to create the holidays from</param>
		/// <exception cref="ArgumentNullException"><paramref name="dataSource" /> is <c>null</c>.</exception>
		public Holidays(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Gets the holiday id
		/// </summary>
		public string Id { get; }

		/// <summary>
		/// Gets the holiday date
		/// </summary>
		public string Date { get; }
	}
}
