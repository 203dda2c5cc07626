namespace ZenreNor.PlatformServices.Lab.Contracts.Data;

/// <summary>
/// Enum for LabDisplayDirection
/// </summary>
public enum LabDisplayDirection
{
    /// <summary>
    /// Display From Old to New
    /// </summary>
    FromOldToNew,

    /// <summary>
    /// Display From New to Old
    /// </summary>
    FromNewToOld,

    /// <summary>
    /// Display horizontally
    /// </summary>
    Horizontals,
    }
