/*
 * Lists the operators a filter condition can use, each stored as an int value.
 */
namespace ZenreNor.PlatformServices.Shared.Protocol.Filters
{
	public enum FilterOperator
	{
		NotEqual = 0x0,
		Equal = 0x1,
		Contains = 0x2,
		StartsWith = 0x3,
		GreaterThen = 0x4,
		GreaterThenOrEqual = 0x5,
		SmallerThen = 0x6,
		SmallerThenOrEqual = 0x7,
		Similar = 0x8,
		Empty = 0x9,
		NotEmpty = 0xa,
		False = 0xb,
		Range = 0xc,
		True = 0xd,
        /// <summary>
        /// Members from here on have no explicit value and continue after True (13), so And is 14
        /// and MatchingValue is 24.
        /// </summary>
        And,
        EQ,
        EqualTo,
        GreaterThan,
        GreaterThanOrEqual,
        HasValue,
        IsNot,
        IsVoid,
        LessThanOrEqual,
        Like,
        MatchingValue,
    }
}
