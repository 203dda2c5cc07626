/*
 * Program resource map model. Its Program comes from the Programma field by a direct cast, which
 * throws for a non-null value that is not an IProgram.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Models
{
	[Model("RP_PROGRAMRESMAP")]
	public class ProgramResourceMap : ObjectModel, IProgramResourceMap
	{
		public ProgramResourceMap(ExchangeObject dataSource) : base(dataSource)
		{
		}

		public IProgram Program => (IProgram)this["Programma"].Value;
	}
}
