namespace ZenreNor.PlatformServices.Lab.Contracts.Data;

/// <summary>
/// Represents the direction of the pager action.
/// </summary>
public enum LabPagerDirection
{
    /// <summary>
    /// Use the pager to go forward.
    /// </summary>
    Forward,

    /// <summary>
    /// Use the pager to go backward.
    /// </summary>
    Backward,

    /// <summary>
    /// Use the pager to go to the first page.
    /// </summary>
    First,

    /// <summary>
    /// Use the pager to go to the last page.
    /// </summary>
    Last,
    }
