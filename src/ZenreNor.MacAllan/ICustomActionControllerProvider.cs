/*
 * Internal hook that creates a find ActionController for a given class id.
 */
namespace ZenreNor.MacAllan
{
    interface ICustomActionControllerProvider
    {
        ActionController CreateFindActionController( string classId );
    }
}
