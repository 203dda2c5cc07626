using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Contains a set of helper methods for determining different aspects of a type.
    /// </summary>
    internal static class TypeUtil
    {
        /// <summary>
        /// Determines whether a type is a nullable type and outputs the underlying type of the nullable type.
        /// </summary>
        /// <param name="type">The type to determine whether it is a nullable type.</param>
        /// <param name="underlyingType">When the method returns, points to the underlying type of the <paramref name="type"/>.</param>
        /// <returns>Whether the type is a nullable type.</returns>
        public static bool TryGetNullableType(Type type, out Type? underlyingType)
        {
            // This returns null for any type that is not Nullable<T>, including reference types.
            underlyingType = Nullable.GetUnderlyingType(type);
            return underlyingType != null;
        }

        /// <summary>
        /// Gets generic argument of specified action result type.
        /// </summary>
        /// <param name="type">Type to be examined for generic argument.</param>
        /// <returns>Generic argument or <c>null</c> value.</returns>
        public static Type? GetActionResultGenericType(Type? type)
        {
            if (type != null)
            {
                // This unwraps a Task<T> first, so Task<MyResult> is inspected as MyResult.
                type = UnwrapTypeFromTaskGenericType(type);

                if (!type.IsGenericType)
                {
                    // A non-generic result class is checked through its direct base only. For
                    // example, VoidActionResult yields VoidResult through
                    // ActionResult<VoidResult>; one more level of inheritance yields null.
                    type = type.BaseType;
                }

                if (type != null
                    && type.IsGenericType)
                {
                    // Only the first generic argument is returned.
                    return type.GetGenericArguments()[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Determines whether the specified result type is supported for actions.
        /// </summary>
        /// <param name="type">Type to be analyzed for declared supported action result.</param>
        /// <returns>
        /// Whether type is implementing <see cref="IActionResult{T}"/> or <see cref="IAsyncActionResult{T}"/> thus supported as
        /// result for actions or <see cref="Task{T}"/> which generic argument is implementing desired interface. When type tested
        /// is <c>null</c> value, return value will be <c>false</c>.
        /// </returns>
        public static bool IsSupportedActionResultType(Type? type)
        {
            if (type == null)
            {
                return false;
            }

            // Only a single Task<T> layer is removed.
            type = UnwrapTypeFromTaskGenericType(type);

            return (IsSubclassOfRawGenericInterface(typeof(IActionResult<>), type)
                || IsSubclassOfRawGenericInterface(typeof(IAsyncActionResult<>), type));
        }

        /// <summary>
        /// Unwraps Task infrastructure from modified action result types thus determines action result type itself.
        /// </summary>
        /// <param name="type">Type to be analyzed.</param>
        /// <returns>Unwrapped action result type.</returns>
        private static System.Type UnwrapTypeFromTaskGenericType(System.Type type)
        {
            // This matches only types whose direct base is Task, such as Task<T>; a plain Task has
            // no generic argument and is returned as is.
            return type.BaseType == typeof(Task) && type.IsGenericType ? type.GetGenericArguments()[0] : type;
        }

        /// <summary>
        /// Determines whether a type implements a raw interface.
        /// </summary>
        /// <param name="rawInterface">The raw interface to examine.</param>
        /// <param name="instanceType">The type to examine.</param>
        /// <returns>Whether the type implements a raw interface.</returns>
        private static bool IsSubclassOfRawGenericInterface(Type rawInterface, Type instanceType)
        {
            Debug.Assert(rawInterface.IsInterface, $"'{nameof(rawInterface)}' should be an interface");
            Debug.Assert(rawInterface.IsGenericType, $"'{nameof(rawInterface)}' should be a generic type");

            // A generic interface is compared by its own definition; the interfaces it inherits
            // are not searched.
            if (instanceType.IsInterface && instanceType.IsGenericType)
            {
                return instanceType.GetGenericTypeDefinition() == rawInterface;
            }

            // instanceType is a class, GetInterfaces returns interfaces which include all base class interfaces
            foreach (var instanceInterface in instanceType.GetInterfaces())
            {
                if (instanceInterface.IsGenericType && instanceInterface.GetGenericTypeDefinition() == rawInterface)
                {
                    // Found the generic interface
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether a type implements a raw interface or inherits from a raw class.
        /// </summary>
        /// <param name="generic">The raw interface or baseclass to examine.</param>
        /// <param name="toCheck">The type to examine.</param>
        /// <returns>Whether the type implements the raw interface or inherits from the raw baseclass.</returns>
        public static bool IsSubclassOfRawGeneric(Type generic, Type toCheck)
        {
            // Null for either argument gives false and does not throw.
            if (generic == null || toCheck == null)
            {
                return false;
            }
            return generic.IsInterface ? IsSubclassOfRawGenericInterface(generic, toCheck) : IsSubclassOfRawGenericClass(generic, toCheck);
        }

        /// <summary>
        /// Determines whether a type inherits from a raw class.
        /// </summary>
        /// <param name="generic">The type of the class to examine.</param>
        /// <param name="toCheck">The type to examine.</param>
        /// <returns>Whether the type inherits from a raw class.</returns>
        private static bool IsSubclassOfRawGenericClass(Type generic, Type toCheck)
        {
            // Each base type is compared by its open generic definition; when toCheck is generic
            // itself, its own definition is compared first.
            while (toCheck != typeof(object) && toCheck != null)
            {
                var cur = toCheck.IsGenericType ? toCheck.GetGenericTypeDefinition() : toCheck;
                if (generic == cur)
                {
                    return true;
                }
                toCheck = toCheck.BaseType;
            }
            return false;
        }
    }
}
