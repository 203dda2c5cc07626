using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Consult.Models
{
	/// <summary>
	/// Custom berichtklasse voor vernieuwen.
	/// </summary>
	public class RefreshMessage : IMessage
	{
		/// <summary>
		/// Standaardconstructor
		/// </summary>
		public RefreshMessage()
		{

		}
	}
}
