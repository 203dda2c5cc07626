/*
 * Forwards every object and collection call to one IObjectHelperService kept in a static field.
 * MacAllanEngine.Initialize installs the engine's service here; until some Initialize call
 * succeeds, any forwarding member throws NullReferenceException.
 */
using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Forwards the object and collection questions of the framework to the engine's object helper service.
    /// </summary>
    internal static class ObjectHelper
    {
        /// <summary>
        /// Shared by all members; the service from the most recent successful Initialize call is
        /// used.
        /// </summary>
        private static IObjectHelperService _instance;

        /// <summary>
        /// Must run before any other member; calling again replaces the service.
        /// </summary>
        public static void Initialize(IObjectHelperService service)
        {
            // A null service throws before assignment, so any service installed earlier stays in
            // place.
            _instance = service ?? throw new ArgumentNullException(nameof(service));
        }

        public static bool IsAssignableFromObject(Type type) => _instance.IsAssignableFromObject(type);

        public static bool IsAssignableFromCollection(Type type) => _instance.IsAssignableFromCollection(type);

        /// <summary>
        /// Short-circuits: the collection check runs only when the object check returns false.
        /// </summary>
        public static bool IsAssignableFromObjectOrCollection(Type type) => IsAssignableFromObject(type) || IsAssignableFromCollection(type);

        public static string ObjectToStream(object objectToStream) => _instance.ObjectToStream(objectToStream);

        public static object StreamToObject(string stream) => _instance.StreamToObject(stream);

        public static string CollectionToStream(object collectionToStream) => _instance.CollectionToStream(collectionToStream);

        public static object StreamToCollection(string stream) => _instance.StreamToCollection(stream);

        public static string GetClassId(object targetObject) => _instance.GetClassId(targetObject);

        public static bool IsValidOrNewObject(object targetObject) => _instance.IsValidOrNewObject(targetObject);

        public static bool TryGetClassId(Type resultType, out string classId) => _instance.TryGetClassId(resultType, out classId);

        public static object CreateVoidObject() => _instance.CreateVoidObject();
    }
}
