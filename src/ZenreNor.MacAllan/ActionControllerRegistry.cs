using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Simple registry for action controllers.
	/// </summary>
	/// <remarks>
	/// It was used to be implemented as a partial class in the generated code. This was changed to prevent namespace issues and interface implementation
	/// requirements to those controllers. Because it's possible that one assembly contains multiple controllers, discovery can be costly.
	/// </remarks>
	internal static class ActionControllerRegistry
	{
		/// <summary>
		/// Maps controller name to the assembly-qualified type name, so the type is only resolved
		/// when it is looked up.
		/// </summary>
		private static readonly Dictionary<string, string> _registeredActionControllers = new Dictionary<string, string>();
		/// <summary>
		/// Maps a logic class id to the names of all controllers marked with it; several
		/// controllers may share one class id.
		/// </summary>
		private static readonly Dictionary<string, List<string>> _registeredActionControllerClassIds = new Dictionary<string, List<string>>();

		public static string GetActionControllerAssemblyQualifiedName(string controllerName)
		{
			// TryGetValue leaves the out value null on a miss, so an unknown name returns null
			// rather than throwing.
			_registeredActionControllers.TryGetValue(controllerName, out string assemblyQualifiedName);

			return assemblyQualifiedName;
		}

		public static IEnumerable<string> GetActionControllerNamesByClassId(string classId)
		{
			// Returns null, not an empty sequence, when no controller carries this class id;
			// callers must check for null.
			_registeredActionControllerClassIds.TryGetValue(classId, out List<string> actionControllerTypes);

			return actionControllerTypes;
		}

		public static void RegisterControllers(Mobile.Core.Extensibility.IModule module)
		{
			// Scans every type in the module's assembly, so the cost grows with assembly size.
			// Abstract and open generic types are skipped because they cannot be instantiated.
			var actionControllerTypes = module.GetType().Assembly.GetTypes()
				.Where(t => typeof(ActionController).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters);
			// All modules share one assembly here, so a controller found by an earlier module's scan is not added twice.
			foreach (var t in actionControllerTypes.Where(t => !_registeredActionControllers.ContainsKey(ActionUri.ControllerNameFromControllerType(t))))
			{
				RegisterController(t);
			}
		}

		internal static void RegisterController<T>() where T : ActionController
		{
			RegisterController(typeof(T));
		}

		internal static void RegisterController(Type type)
		{
			string controllerName = ActionUri.ControllerNameFromControllerType(type);
			// Dictionary.Add throws on a duplicate controller name, so registering the same
			// controller twice fails here before its class id is recorded.
			_registeredActionControllers.Add(controllerName, type.AssemblyQualifiedName);

			var logicAttribute = type.GetCustomAttribute<LogicClassIdAttribute>(true);
			string classId = logicAttribute?.ClassId;
			if (classId != null)
			{
				if (!_registeredActionControllerClassIds.TryGetValue(classId, out var controllerNames))
				{
					controllerNames = new List<string>();
					_registeredActionControllerClassIds.Add(classId, controllerNames);
				}

				// The name is appended without a duplicate check, but the Add above already
				// rejects a second registration of the same name.
				controllerNames.Add(controllerName);
			}
		}

		internal static void UnregisterController<T>() where T : ActionController
		{
			UnregisterController(typeof(T));
		}

		internal static void UnregisterController(Type type)
		{
			string controllerName = ActionUri.ControllerNameFromControllerType(type);
			// Remove is a no-op for an unregistered name, so unregistering twice does not throw.
			_registeredActionControllers.Remove(controllerName);

			var logicAttribute = type.GetCustomAttribute<LogicClassIdAttribute>(true);
			string classId = logicAttribute?.ClassId;
			if (classId != null)
			{
				if (_registeredActionControllerClassIds.TryGetValue(classId, out var controllerNames))
					controllerNames.Remove(controllerName);
			}
		}

		internal static Type GetActionControllerTypeByName(string controllerName)
		{
			if (!_registeredActionControllers.TryGetValue(controllerName, out string assemblyQualifiedName))
			{
				return null;
			}

			// Type.GetType returns null if the assembly can no longer be resolved.
			return Type.GetType(assemblyQualifiedName);
		}
	}
}
