/*
 * Answers whether some relation source could determine a target of the given class id.
 */
namespace ZenreNor.MacAllan
{
    public interface IContextRelationsInfo
    {
        bool HasRelationSourceWhichCouldDetermineTarget( string targetClassId );
    }
}
