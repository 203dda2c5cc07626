/*
 * Decides whether an action may run. A per-controller exemption is looked up once and cached.
 * Otherwise the decision comes from a replaceable list of disabled action URIs.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Services.Interface;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZenreNor.Mobile.Core.Services
{
	internal sealed class ActionService : IActionService
	{
		private readonly ConcurrentDictionary<string, bool> _controllerAlwaysEnabledStates = new ConcurrentDictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
		private readonly List<string> _disabledActions = new List<string>();

		/// <summary>
		/// A controller type carrying DisableConfigAttribute, inherited ones included, makes its
		/// actions always enabled. Otherwise an action is enabled only when its URI is not in the
		/// disabled list. URIs and controller names both compare case-insensitively.
		/// </summary>
		public bool IsActionEnabled(MacAction action)
		{
			if (action == null)
			{
				throw new ArgumentNullException(nameof(action));
			}

			// If the controller is always enabled, do not check whether the action is in the list of disabled actions, simply return true.
			return _controllerAlwaysEnabledStates.GetOrAdd(action.ControllerName, name => ActionControllerRegistry.GetActionControllerTypeByName(action.ControllerName).GetCustomAttribute<DisableConfigAttribute>(true) != null)
			   || !_disabledActions.Contains(action.Uri, StringComparer.OrdinalIgnoreCase);
		}

		public void RegisterDisabledActions(IEnumerable<string> actions)
		{
			if (actions == null)
			{
				throw new ArgumentNullException(nameof(actions));
			}

			// Replaces the list rather than merging it, so an empty sequence re-enables every
			// action.
			_disabledActions.Clear();
			_disabledActions.AddRange(actions);
		}
	}
}
