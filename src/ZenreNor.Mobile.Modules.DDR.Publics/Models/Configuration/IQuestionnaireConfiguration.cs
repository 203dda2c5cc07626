/*
 * Base configuration model that adds one read-only flag, HideTitle.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
	public interface IQuestionnaireConfiguration : IObjectModel, IBaseConfiguration
	{
		bool HideTitle { get; }
	}
}
