/*
 * A named parameter whose value can be replaced but whose name is read-only.
 */
namespace ZenreNor.MacAllan
{
    public interface IParameterValue
    {
        string Name { get; }
        object Value { get; set; }
    }
}
