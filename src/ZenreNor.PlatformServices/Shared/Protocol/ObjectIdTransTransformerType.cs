/*
 * Declares two transformer kinds, FieldPath and Expression, implicitly numbered 0 and 1.
 */
namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public enum ObjectIdTransTransformerType
	{
		FieldPath,
		Expression
	}
}
