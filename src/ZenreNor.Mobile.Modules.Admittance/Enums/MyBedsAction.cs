/*
 * Two values, Add (0) and Remove (1), naming a change to my beds.
 */
namespace ZenreNor.Mobile.Modules.Admittance.Enums
{
	enum MyBedsAction
	{
		Add,
		Remove
	}
}
