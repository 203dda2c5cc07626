/*
 * Read-only model exposing two flags: force direct saving and show as list.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
	public interface IIntegratedAnswerSetConfiguration : IObjectModel
	{
		bool ForceDirectSaving { get; }
		bool ShowAsList { get; }
	}
}
