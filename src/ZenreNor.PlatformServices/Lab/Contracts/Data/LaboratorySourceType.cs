namespace ZenreNor.PlatformServices.Lab.Contracts.Data;

/// <summary>
/// Used to inform the lab service which LAB to use.
/// </summary>
public enum LaboratorySourceType
{
    /// <summary>
    /// Lab 1
    /// </summary>
    Laboratory1,

    /// <summary>
    /// Lab 2
    /// </summary>
    Laboratory2,

    /// <summary>
    /// Lab 3
    /// </summary>
    Laboratory3,

    /// <summary>
    /// Lab 4
    /// </summary>
    Laboratory4,

    /// <summary>
    /// Lab 5
    /// </summary>
    Laboratory5,

    /// <summary>
    /// Both labs
    /// </summary>
    Both,
    }
