using System;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Services
{
	/// <summary>
	/// Aanbieder implementatie voor de <see cref="IMapsService"/>.
	/// </summary>
	/// <seealso cref="IMapsService" />
	public sealed class MapsService : IMapsService
	{
		/// <inheritdoc/>
		public void OpenMaps(string address)
		{
			// Empty and whitespace-only addresses are rejected too, with the same
			// ArgumentNullException as null.
			if (string.IsNullOrWhiteSpace(address))
				throw new ArgumentNullException(nameof(address));

			// The platform-specific URI goes through IUriService, which raises and clears the
			// intent flag around the launch.
			ServiceLocator.Default
				.GetService<IUriService>()
				.OpenUri(GetMapsUri(address));
		}

		/// <summary>
		/// Maaakt de URI aan om in navigatie-apps te openen op basis van het huidige platform.
		/// </summary>
		/// <param name="address">Het te openen adres.</param>
		/// <returns>De URI die kan worden geopend met de navigatie-app.</returns>
		private Uri GetMapsUri(string address)
		{
			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.macOS:
					// For Apple maps the commas are removed and spaces become plus signs, e.g.
					// "Main St 1, Town" becomes "Main+St+1+Town".
					address = Uri.EscapeDataString(address.Replace(",", string.Empty)).Replace("%20", "+");
					return new Uri($"http://maps.apple.com/?q={address}", UriKind.RelativeOrAbsolute);
				// On the other platforms the address is inserted query-escaped.
				case Device.Android:
					return new Uri($"geo:0,0?q={Uri.EscapeDataString(address)}", UriKind.RelativeOrAbsolute);
				case Device.UWP:
					return new Uri($"bingmaps:?where={Uri.EscapeDataString(address)}", UriKind.RelativeOrAbsolute);
				// Unrecognised platforms fall back to a web maps link.
				default:
					return new Uri($"https://www.google.com/maps?q={Uri.EscapeDataString(address)}", UriKind.RelativeOrAbsolute);
			}
		}
	}
}
