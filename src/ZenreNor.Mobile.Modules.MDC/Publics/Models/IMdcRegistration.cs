using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.MDC.Publics.Models
{
	/// <summary>
	/// A registration of a patient for a multidisciplinary consultation (class MDC_REGISTRATION), as
	/// other modules see it, e.g. as the object linked to a plan object.
	/// </summary>
	public interface IMdcRegistration : IObjectModel
	{
	}
}
