/*
 * Program blueprint model that reads its description and its default start and end times from
 * named fields.
 */
using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants.Fields;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Models
{
	[Model("RP_PROGRAMBLUEPRINT")]
	internal class ProgramBlueprint : ObjectModel, IProgramBlueprint
	{
		public ProgramBlueprint(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// The as operator returns null for a missing or non-string value, whereas the DateTime
		/// casts below throw.
		/// </summary>
		public string Description => this[ProgramBlueprintFields.Description].Value as string;

		public DateTime DefaultStartTime => (DateTime)this[ProgramBlueprintFields.DefaultStartTime].Value;

		public DateTime DefaultEndTime => (DateTime)this[ProgramBlueprintFields.DefaultEndTime].Value;
	}
}
