/*
 * A column heading made of a main header and a sub header.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IColumnHeader
    {
        string Header { get; }

        string SubHeader { get; }
    }
}
