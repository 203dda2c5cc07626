using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// An <see cref="ActionParameterProcessor"/> using the default mobile logic.
	/// </summary>
	internal sealed class MobileActionParameterProcessor : ActionParameterProcessor
	{
		private MobileActionParameterProcessor()
		{ }

		protected override void ProcessUnhandledParameterAttributes(ActionController actionController, string uri, Dictionary<ActionParameter, List<object>> unhandledParameters, Collection<string> classIdIsDefined)
		{
			// Call logic that will set all ActionParameters that can be initialized in the standard way.
			base.ProcessUnhandledParameterAttributes(actionController, uri, unhandledParameters, classIdIsDefined);

			var parametersToUpdate = new Dictionary<ActionParameter, bool>();

			foreach (var parameterAndAttributes in unhandledParameters)
			{
				var parameter = parameterAndAttributes.Key;

				// This is a special case:
				// Because the behavior of ActionExecution will split up ActionLinkParameter's into nested parameters to handle them.
				// This results in some ActionParameters to end up as unhandled, because in the standard way an action can't handle these.
                var attemptContextSearch = (classIdIsDefined.Contains(parameter.Name) || parameter.BelongsToLogicClassIds.Any()) && !parameter.IsOptional;
				parametersToUpdate[parameter] = attemptContextSearch;
			}

			// Loop separately so we only modify the state after the dictionary has been iterated. This is more foolproof.
			foreach (var parameter in parametersToUpdate)
			{
				// Modifying parameters inside the first loop over unhandledParameters could break
				// its enumeration.
				parameter.Key.ContextSearch = parameter.Value;
			}
		}

		public static MobileActionParameterProcessor Create()
		{
			return new MobileActionParameterProcessor();
		}
	}
}
