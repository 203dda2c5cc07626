using System;
using ZenreNor.PlatformServices.Diagnostics;

namespace ZenreNor.PlatformServices.Client.Cache {
	/// <summary>
	/// View cache key. Concreet implementatie van een IViewCacheKey die gebruikt wordt om een view uit de view cache te halen
	/// </summary>
	public class ViewCacheKey : IViewCacheKey {
		/// <summary>
		/// Maakt een nieuwe instantie aan van de ViewCacheKey.
		/// </summary>
		/// <param name="viewMode">De viewmode van de view, zoals opgegeven in de aanroep van de view.Besturing.VeranderUriEnToon</param>
		/// <param name="viewUri">De viewUri van de view, zoals opgegeven in de aanroep van de view.Besturing.VeranderUriEnToon</param>
		public ViewCacheKey(string viewMode, string viewUri) {
			if (string.IsNullOrEmpty(viewMode)) {
				throw new ArgumentNullException("viewMode");
			}

			if (string.IsNullOrEmpty(viewUri)) {
				throw new ArgumentNullException("viewUri");
			}
			this.ViewMode = viewMode;
			this.ViewUri = viewUri ?? string.Empty;
		}
		/// <summary>
		/// Maakt een nieuwe instantie aan van de ViewCacheKey.
		/// </summary>
		/// <param name="viewMode">De viewmode van de view, zoals opgegeven in de aanroep van de view.Besturing.VeranderUriEnToon</param>
		/// <param name="viewUri">De viewUri van de view, zoals opgegeven in de aanroep van de view.Besturing.VeranderUriEnToon</param>
		/// <param name="classId">Het classId van de view, zoals opgegeven in de aanroep van de view.Besturing.VeranderUriEnToon</param>
		public ViewCacheKey(string viewMode, string viewUri, string classId) {
			if (string.IsNullOrEmpty(viewMode)) {
				throw new ArgumentNullException("viewMode");
			}

			// Here the address may be null or empty, unlike in the other constructor. ClassId is
			// required instead.
			if (string.IsNullOrEmpty(classId)) {
				throw new ArgumentNullException("classId");
			}

			this.ClassId = classId;
			this.ViewMode = viewMode;
			// A null address becomes empty, so comparisons and the hash never meet null. An empty
			// ViewUri is what makes ClassId count in Equals.
			this.ViewUri = viewUri ?? string.Empty;
		}

		/// <summary>
		/// De viewmode van de view, zoals opgegeven in de aanroep van de view.Besturing.VeranderUriEnToon
		/// </summary>
		public string ViewMode { get; private set; }
		/// <summary>
		/// De viewUri van de view, zoals opgegeven in de aanroep van de view.Besturing.VeranderUriEnToon
		/// </summary>
		public string ViewUri { get; private set; }
		/// <summary>
		/// De classId van de view, zoals opgegeven in de aanroep van de view.Besturing.VeranderUriEnToon
		/// </summary>
		public string ClassId { get; private set; }

		/// <summary>
		/// Bepaalt of het opgegeven object gelijk is aan de huidige instantie.
		/// </summary>
		/// <returns>
		/// true als het opgegeven object gelijk is aan de huidige instantie; anders, false.
		/// </returns>
		/// <param name="obj">Het object dat moet worden vergeleken met de huidige instantie.</param>
		public override bool Equals(object obj) {
			ViewCacheKey other = obj as ViewCacheKey;

			if (other == null) {
				return false;
			}

			// Case is ignored in all comparisons, matching the OrdinalIgnoreCase hash below.
			if (!string.Equals(ViewMode, other.ViewMode, StringComparison.OrdinalIgnoreCase)) {
				return false;
			}

			if (!string.Equals(ViewUri, other.ViewUri, StringComparison.OrdinalIgnoreCase)) {
				return false;
			}

			// ClassId decides only when there is no address. Both ViewUri values already match
			// here, so both are empty. Keys with the same address but different ClassId count as
			// equal.
			if (string.IsNullOrEmpty(this.ViewUri) && !string.Equals(this.ClassId, other.ClassId, StringComparison.OrdinalIgnoreCase)) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// De == operator.
		/// </summary>
		/// <returns>
		/// true als a gelijk is aan b; anders, false.
		/// </returns>
		/// <param name="a">Ter vergelijken ViewCacheKey.</param>
		/// <param name="b">Ter vergelijken ViewCacheKey.</param>
		public static bool operator ==(ViewCacheKey a, ViewCacheKey b) {
			if (object.ReferenceEquals(a, b)) {
				return true;
			}

			// The casts to object keep this null check from calling this operator again.
			if (((object)a == null) || ((object)b == null)) {
				return false;
			}

			return a.Equals(b);
		}

		/// <summary>
		/// De != operator.
		/// </summary>
		/// <returns>
		/// true als a niet gelijk is aan b; anders, false.
		/// </returns>
		/// <param name="a">Ter vergelijken ViewCacheKey.</param>
		/// <param name="b">Ter vergelijken ViewCacheKey.</param>
		public static bool operator !=(ViewCacheKey a, ViewCacheKey b) {
			return !(a == b);
		}

		/// <summary>
		/// Werkt als hashfunctie voor een bepaald type.
		/// </summary>
		/// <returns>
		/// Een hashcode voor de huidige instantie.
		/// </returns>
		public override int GetHashCode() {
			// ClassId stays out of the hash. Keys that Equals accepts always share ViewMode and
			// ViewUri ignoring case, so their hashes match. Keys differing only in ClassId share a
			// hash and Equals tells them apart.
			return StringComparer.OrdinalIgnoreCase.GetHashCode(this.ViewMode) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(this.ViewUri);
		}
	}
}
