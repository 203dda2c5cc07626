using System;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Crypto.Parameters;

namespace Org.BouncyCastle.asn1
{
	/// <summary>
	/// Gives the domain parameters of the NIST prime curves named by <see cref="ECNamedCurveNames"/>.
	/// </summary>
	public static class ECNamedCurve
	{
		/// <summary>
		/// Returns the domain parameters (curve, base point, order and cofactor) of the named curve.
		/// </summary>
		public static ECDomainParameters CreateFromNamedCurve(ECNamedCurveNames name)
		{
			var parameters = NistNamedCurves.GetByName(GetNistName(name));
			return new ECDomainParameters(parameters.Curve, parameters.G, parameters.N, parameters.H, parameters.GetSeed());
		}

		/// <summary>
		/// Maps an enum member to its NIST name, e.g. P256 to "P-256".
		/// </summary>
		private static string GetNistName(ECNamedCurveNames name)
		{
			switch (name)
			{
				case ECNamedCurveNames.P192:
					return "P-192";
				case ECNamedCurveNames.P224:
					return "P-224";
				case ECNamedCurveNames.P256:
					return "P-256";
				case ECNamedCurveNames.P384:
					return "P-384";
				case ECNamedCurveNames.P521:
					return "P-521";
				default:
					throw new NotSupportedException(name.ToString());
			}
		}
	}
}
