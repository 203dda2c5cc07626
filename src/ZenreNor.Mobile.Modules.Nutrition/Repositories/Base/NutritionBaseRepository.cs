/*
 * Base for nutrition repositories. Its helper turns each given data template name into a service
 * call definition through the supplied constructor and keeps the input order.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Repositories.Base
{
    public abstract class NutritionBaseRepository : Repository
    {
        internal TServiceCallDefinition[] GetServiceCallDefinitions<TServiceCallDefinition>(Func<string, TServiceCallDefinition> serviceCallDefinitionConstructor,
            params string[] dataTemplates)
        {
            var result = new List<TServiceCallDefinition>();

            // Passing no templates gives an empty array.
            foreach (var dataTemplate in dataTemplates)
                result.Add(serviceCallDefinitionConstructor(dataTemplate));

            return result.ToArray();
        }
    }
}
