/*
 * Bit flags for a bed's ownership state.
 */
using System;
namespace ZenreNor.Mobile.Modules.Admittance.Enums
{
	[Flags]
	public enum MyBedState
	{
		None = 0,
		IsMyBed = 1 << 0,
		/// <summary>
		/// Value 3, so it includes the IsMyBed bit.
		/// </summary>
		IsGroupedMyBed = IsMyBed | 1 << 1
	}
}
