using System.Linq;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Action parameter preparer for action parameters for which the value should be retrieved from the context.
	/// </summary>
	internal sealed class MobileActionParameterContextPreparer : ActionParameterPreparer<MobileParametersPreparerArgs>
	{
		/// <summary>Determines whether the preparer can prepare the action parameter value.</summary>
		/// <param name="parameter">The action parameter to potentially assign.</param>
		/// <param name="args">Specifies additional parameters for this action preparer.</param>
		/// <returns>true if the action parameter can be prepared via this preparer; otherwise, false.</returns>
		public override bool CanPrepareParameter(ActionLinkParameter parameter, MobileParametersPreparerArgs args)
		{
		    // Only parameters marked for context search by MobileActionParameterProcessor are
		    // considered.
		    if (!parameter.ContextSearch)
		        return false;

		    if (!parameter.BelongsToLogicClassIds.Any())
		    {
		        // With no class id, a lookup is only attempted when a context category is given.
		        // Otherwise the loop below finds nothing to check and false is returned.
		        if (parameter.ContextSearchOptions.Category != ExportToContextCategory.None)
		        {
		            // In this case no class id has been specified, but we can check the context anyway.
		            return GetObjectFromContextWithoutClassId(parameter, args.Context) != null;
		        }
		    }

		    // Context should be executed using one or more class ids
		    foreach (var belongsToLogicClassId in parameter.BelongsToLogicClassIds)
            {
                if (GetObjectFromContextWithClassId(belongsToLogicClassId, parameter, args.Context) != null)
                {
                    return true;
                }
            }

		    return false;
        }

		/// <summary>Obtains the action parameter value.</summary>
		/// <param name="parameter">The action parameter to set the value on.</param>
		/// <param name="args">Specifies additional parameters for this action preparer.</param>
		/// <returns>true if the prepare was successful; otherwise, false.</returns>
		public override bool PrepareParameter(ActionLinkParameter parameter, MobileParametersPreparerArgs args)
		{
			// The check for ContextSearch is left to CanPrepareParameter, which the caller is
			// expected to have run first.
			if (!parameter.BelongsToLogicClassIds.Any())
			{
				if (parameter.ContextSearchOptions.Category != ExportToContextCategory.None)
				{
					// If existing logic is not specified, but we can search the context in case an asynclocal context is available.
					// In this scenario we assume the programmer is able to prevent the actionlink from executing in some way, but does not have information about
					// the actual values.
					var objectFromContext = GetObjectFromContextWithoutClassId(parameter, args.Context);
					// Values rejected by IsValidValue are skipped, so this can return false even
					// after CanPrepareParameter returned true.
					if (objectFromContext != null && parameter.IsValidValue(objectFromContext))
					{
						parameter.SetValue(objectFromContext);
						return true;
					}
				}
			}

			// Context should be executed using one or more class ids
			foreach (var belongsToLogicClassId in parameter.BelongsToLogicClassIds)
            {
                var objectFromContext = GetObjectFromContextWithClassId(belongsToLogicClassId, parameter, args.Context);
                if (objectFromContext != null && parameter.IsValidValue(objectFromContext))
                {
                    parameter.SetValue(objectFromContext);
                    return true;
                }
            }

			return false;
		}

		/// <summary>Obtains the action parameter value.</summary>
		/// <param name="parameter">The action parameter to set the value on.</param>
		/// <param name="args">Specifies additional parameters for this action preparer.</param>
		/// <returns>true if the prepare was successful; otherwise, false.</returns>
		public override Task<bool> PrepareParameterAsync(ActionLinkParameter parameter, MobileParametersPreparerArgs args)
		{
			// The work is fully synchronous; the task is already completed when returned.
			return Task.FromResult(PrepareParameter(parameter, args));
		}

        private static object GetObjectFromContextWithoutClassId(ActionLinkParameter parameter, IContext context)
        {
            if (ObjectHelper.IsAssignableFromCollection(parameter.ParameterType))
            {
                // A null class id asks the context for any value matching only the search options.
                return context.GetValue<HiXCollectionReference>(null, parameter.ContextSearchOptions);
            }
            else
            {
                return context.GetValue<HiXObjectReference>(null, parameter.ContextSearchOptions);
            }
        }


        private static object GetObjectFromContextWithClassId(string classId, ActionLinkParameter parameter, IContext context)
		{
			// The single-object check runs first, so a type that accepts both an object and a
			// collection is given an object.
			if (ObjectHelper.IsAssignableFromObject(parameter.ParameterType))
			{
				return context.GetValue<HiXObjectReference>(classId, parameter.ContextSearchOptions);
			}
			else if (ObjectHelper.IsAssignableFromCollection(parameter.ParameterType))
            {
                var collection = context.GetValue<HiXCollectionReference>(classId, parameter.ContextSearchOptions);
                if (collection == null)
                {
                    // It could be that there are multiple single objects stored in the context (COSD-6007)

                    if (!HasMultipleCollectionsOfClassId(context, classId, parameter.ContextSearchOptions))
                    {
                        var @object = context.GetValue<HiXObjectReference>(classId, parameter.ContextSearchOptions);

                        if (@object != null)
                        {
                            // Builds a collection holding just this one object, so a collection
                            // parameter can still be filled.
                            var hiXCollection = new HiXCollectionReference(classId);
                            hiXCollection.Add(@object);

                            collection = hiXCollection;
                        }
                    }
                }

                return collection;
            }

			// Returns null for parameter types that are neither an object nor a collection
			// reference.
			return null;
		}

        //The algorithm GetValue<T> returns the first value of the longestmatchingroot if there are multiple. This causes
        // issues if there are differnt roots with SingleObjecs with the same class id ending up as the
        // Significant Objects, obviously this may only happen in a SearchAction ParmaterList
        private static bool HasMultipleCollectionsOfClassId(IContext context, string classId, ContextSearchOptions searchOptions)
        {
            var collections = context.ContextProvider.GetCollectionsByClassId(classId, searchOptions.Category).ToArray();
            // Without an exact match and with nothing in the requested category, the count is
            // taken across all categories.
            if (!searchOptions.ExactMatch && collections.Length == 0)
            {
                collections = context.ContextProvider.GetCollectionsByClassId(classId, ExportToContextCategory.None).ToArray();
            }

            return collections.Length > 1;
        }
    }
}
