using System;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Disables the custom config for the actioncontroller.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public sealed class DisableConfigAttribute : Attribute
	{
	}
}
