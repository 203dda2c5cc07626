/*
 * A label subtype of its own with no added behaviour.
 */
namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
	public class MonoSpaceLabel : Xamarin.Forms.Label
	{
		public MonoSpaceLabel()
		{
		}
	}
}
