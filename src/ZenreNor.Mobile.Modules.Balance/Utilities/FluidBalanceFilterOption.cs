/*
 * One filter choice: an hour span with its label. Current (0) means no hour span.
 */
namespace ZenreNor.Mobile.Modules.Balance.Utilities
{
    public class FluidBalanceFilterOption
    {
        public const uint Current = 0;

        public uint Hours { get; set; }
        public string Text { get; set; }
    }
}
