/*
 * Lists modes for posting values, numbered in order from None at 0.
 */
namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public enum PostValuesMode
	{
		None,
		EditObject,
		NewObject,
		ReceiveOwnValues,
        ExistingAndNew,
        Regional,
        StandaloneDataobject,
        Store,
        Update,
    }
}
