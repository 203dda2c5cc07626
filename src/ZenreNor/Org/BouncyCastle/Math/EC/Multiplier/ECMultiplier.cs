/*
 * Contract for multiplying an elliptic-curve point p by a scalar k.
 */
using System;

namespace Org.BouncyCastle.Math.EC.Multiplier
{
	public interface ECMultiplier
	{
		ECPoint Multiply(ECPoint p, BigInteger k);
	}
}
