/*
 * Names curves; CngKey maps its algorithm names only to P256, P384 and P521.
 */
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Utilities;

namespace Org.BouncyCastle.asn1
{
	public enum ECNamedCurveNames
	{
		P192 = 0,
		P224,
		P256,
		P384,
		P521,
	}
}
