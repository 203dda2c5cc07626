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
	/// The physician data type
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1304:Non-private readonly fields must begin with upper-case letter", Justification = "By convention")]
	[Model(HixClassId)]
	public class Physician : ObjectModel, IPhysician
	{
		private const string _classId = "CSZISLIB_ARTS";
		private const string _physicianCodeFieldName = "Artscode";
		private const string _nameFieldName = "Schrijfnaam";
		private const string _specialismCodeFieldName = "__Specialisme";

		/// <summary>
		/// Exchange class ID of the physician data type
		/// </summary>
		public const string HixClassId = _classId;

		/// <summary>
		/// Initializes a new instance of the <see cref="Physician" /> class.
		/// </summary>
		/// <param name="dataSource">The data source this model should create a model from.</param>
		/// <exception cref="ArgumentNullException"><paramref name="dataSource" /> is <c>null</c>.</exception>
		public Physician(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Gets the physician code.
		/// </summary>
		public string PhysicianCode => this[_physicianCodeFieldName].Value as string;

		/// <summary>
		/// Gets the name to write the physician as.
		/// </summary>
		public string Name => this[_nameFieldName].Value as string;

		/// <summary>
		/// Gets the string in the format '{Schrijfnaam} ({ArtsCode})' if both Schrijfnaam and ArtsCode are set, '{Schrijfnaam}' if Schrijfnaam is set, but ArtsCode isn't.
		/// Returns an empty string when the String values of both Schrijfnaam and ArtsCode are set to empty string.
		/// </summary>
		public string LookupDisplayValue => !string.IsNullOrEmpty(Name) || !string.IsNullOrEmpty(PhysicianCode)
			? !string.IsNullOrWhiteSpace(PhysicianCode)
				? Name + " (" + PhysicianCode + ")"
				: Name
			: string.Empty;

		/// <summary>
		/// Gets the specialism code.
		/// </summary>
		public string SpecialismCode => (string)this[_specialismCodeFieldName].Value;
	}
}
