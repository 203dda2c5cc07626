/*
 * Lists filter combination kinds, numbered by declaration order: And is 0, Or is 1 and AND is 2.
 */
namespace ZenreNor.PlatformServices.Shared.Protocol.Filters
{
	public enum FilterType
	{
		And,
		Or,
        AND,
        AllConditionsMustBeMet,
        Automatic,
        Custom,
        Default,
        Exclusive,
        Filter,
        GenericAnd,
        Inherited,
        Intersection,
        None,
        OR,
        Options,
        Unknown,
    }
}
