/*
 * Internal enum with three states a trace can be in.
 */
namespace ZenreNor.Mobile.Analytics
{
    enum TraceStatus
    {
        Pending,
        Running,
        Completed
    }
}
