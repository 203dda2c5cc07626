using ZenreNor.Mobile.Modules.Consult.Publics.Models;

namespace ZenreNor.Mobile.Modules.Consult.Models
{
	/// <summary>
	/// Outcome of the settings step: whether the navigation must be reloaded, and the registration
	/// that changed.
	/// </summary>
	public class ConsultRegistrationSettingsResult
	{
		/// <summary>
		/// Eigenschap die aangeeft of de navigatie vernieuwd moet worden
		/// </summary>
		public bool RefreshNavigation { get; set; }

		/// <summary>
		/// Gegevensmodel van consult_contact die is gewijzigd.
		/// </summary>
		public ConsultRegistration ConsultRegistration { get; set; }
	}
}
