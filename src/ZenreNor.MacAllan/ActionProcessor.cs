/*
 * Turns public instance methods of an ActionController into MacAction objects by reflection.
 * CreateAction builds one action by method name, and FillActionCache builds every qualifying
 * method into a shared cache. Both go through MethodIsAction and CreateActionFromMethodInfo. That
 * path sets the folder and text, wires a sync or async invoke delegate, maps method attributes to
 * action settings, and then delegates parameters to the ActionParameterProcessor. Folder
 * attributes are looked up once per controller type and once per assembly, in static caches shared
 * by all instances.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
  internal abstract class ActionProcessor
  {
    /// <summary>
    /// Static and concurrent, so folder lookups are shared across instances and threads; GetOrAdd
    /// also stores a null result, so a type without a folder is not looked up again.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, ActionFolderAttribute> _controllerFolderCache = new ConcurrentDictionary<Type, ActionFolderAttribute>();
    private static readonly ConcurrentDictionary<Assembly, ActionFolderAttribute> _assemblyFolderCache = new ConcurrentDictionary<Assembly, ActionFolderAttribute>();
    private readonly ActionParameterProcessor _actionParameterProcessor;
    internal ActionProcessor(ActionParameterProcessor actionParameterProcessor)
    {
      _actionParameterProcessor = actionParameterProcessor;
    }

    /// <summary>
    /// Provides a virtual method for sub classes to implement custom action attribute processing.
    /// When an action attribute can't be processed, that action attribute is in the unhandled attributes.
    /// </summary>
    /// <param name="unknownAttributes"></param>
    /// <param name="action"></param>
    protected virtual void ProcessUnknownActionAttributes(List<object> unknownAttributes, MacAction action)
    { }

    /// <summary>
    /// Creates a MacAction from a MethodInfo of a controller action.
    /// </summary>
    private MacAction CreateActionFromMethodInfo(MethodInfo methodInfo, ActionController controller)
    {
      // Attributes are read once here and reused, first for text and folder and then for
      // ProcessActionAttributes.
      var actionAttributes = methodInfo.GetCustomAttributes(true);

      var action = CreateMacActionFromMethodInfo(actionAttributes, methodInfo, controller);
      action.IsDynamic = false;

      // Method attributes are applied before parameters are processed, while the stable CanExecute
      // parameter name is only assigned to the action after parameter processing ends.
      ProcessActionAttributes(action, actionAttributes, out var stableCanExecuteParameterName);

      var parameters = methodInfo.GetParameters();
      if (parameters.Length != 0)
      {
        _actionParameterProcessor.ProcessActionParameters(controller, action, parameters);
      }

      action.StableCanExecuteParameterName = stableCanExecuteParameterName;

      return action;
    }

    private MacAction CreateMacActionFromMethodInfo(object[] actionAttributes, MethodInfo methodInfo, ActionController controller)
    {
      var folderText = string.Empty;
      var text = string.Empty;
      MacAction action;
      var folderTextSet = false;
      var textSet = false;

      // Check if we already have an ActionTextAttribute / ActionFolderAttribute
      for (var i = 0; i < actionAttributes.Length; i++)
      {
        if (actionAttributes[i] is ActionTextAttribute actionTextAttribute)
        {
          textSet = true;
          text = actionTextAttribute.Text;
          if (folderTextSet)
          {
            break;
          }
        }
        else if (actionAttributes[i] is ActionFolderAttribute actionFolderAttribute)
        {
          folderTextSet = true;
          folderText = actionFolderAttribute.Folder;
          if (textSet)
          {
            break;
          }
        }
      }

      if (!folderTextSet)
      {
        folderText = FindAndDetermineFolderText(methodInfo);
      }

      if (!textSet)
      {
        // Without an ActionTextAttribute, the method name becomes the action text.
        text = methodInfo.Name;
      }

      // A generic Task<T> has Task as its base type, so methods returning Task<T> get the async
      // invoker; every other return type gets the synchronous one.
      if (methodInfo.ReturnType.BaseType == typeof(Task))
      {
        var args = new MacActionArgs(controller, methodInfo.Name, methodInfo.ReturnType, folderText, text,
          context => InvokeActionMethodAsync(methodInfo, context, controller));
        action = new MacAction(args) { TextAttributeSet = textSet, FolderAttributeSet = folderTextSet };
      }
      else
      {
        var args = new MacActionArgs(controller, methodInfo.Name, methodInfo.ReturnType, folderText, text,
          context => InvokeActionMethod(methodInfo, context, controller));
        action = new MacAction(args) { TextAttributeSet = textSet, FolderAttributeSet = folderTextSet };
      }

      return action;
    }

    /// <summary>
    /// The values are passed positionally to MethodInfo.Invoke, so context.Parameters must be in
    /// the same order as the method's parameters and have the same count.
    /// </summary>
    private static object[] CreateParameters(IActionExecutingContext context)
    {
      var result = new object[context.Parameters.Count];
      for (var i = 0; i < result.Length; i++)
      {
        result[i] = context.Parameters[i].Value;
      }

      return result;
    }

    /// <summary>
    /// Invokes an action
    /// </summary>
    private IActionResult InvokeActionMethod(MethodInfo methodInfo, IActionExecutingContext executedContext, ActionController source)
    {
      var parameters = CreateParameters(executedContext);
      // A return value that is not an IActionResult becomes null because of the as cast.
      return methodInfo.Invoke(source, parameters) as IActionResult;
    }

    /// <summary>
    /// Invokes an action asynchronously
    /// </summary>
    private async Task<IActionResult> InvokeActionMethodAsync(MethodInfo methodInfo, IActionExecutingContext executedContext, ActionController source)
    {
      var parameters = CreateParameters(executedContext);
      // The task is awaited first, and then Result is read through reflection because the generic
      // argument is only known at runtime; a result that is not an IActionResult becomes null.
      var task = methodInfo.Invoke(source, parameters) as Task; await task; var actionResult = task.GetType().GetProperty(nameof(Task<int>.Result)).GetValue(task) as IActionResult;
      return actionResult;
    }

    /// <summary>
    /// Processes all action attributes and sets the correct information in the action.
    /// </summary>
    /// <param name="action"></param>
    /// <param name="actionAttributes"></param>
    /// <param name="stableCanExecuteParameterName"></param>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This needs refactoring")]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Need further analysis what todo with this")]
    private void ProcessActionAttributes(MacAction action, object[] actionAttributes, out string stableCanExecuteParameterName)
    {
      stableCanExecuteParameterName = string.Empty;
      bool standardActionAttributeSet = false;
      List<object> unknownAttributes = new List<object>();

      // Each attribute takes the first matching branch; anything not recognised here or by
      // ProcessActionFilterAttributes is handed to ProcessUnknownActionAttributes.
      foreach (var attribute in actionAttributes)
      {
        if (attribute is StableCanExecuteAttribute stableCanExecuteAttribute)
        {
          action.StableCanExecute = true;
          stableCanExecuteParameterName = stableCanExecuteAttribute.ParameterName;
        }

        else if (attribute is ActionDescriptionAttribute actionDescriptionAttribute)
        {
          action.Description = actionDescriptionAttribute.Text;
        }

        else if (attribute is ActionImageAttribute actionImageAttribute)
        {
          action.ImageId = actionImageAttribute.Id;
        }

        else if(attribute is CustomActionPreparerAttribute customActionPreparerAttribute)
        {
          action.CustomPreparer = Activator.CreateInstance(customActionPreparerAttribute.CustomParameterPreparerType) as ActionPreparer;
        }

        else if (attribute is StandardActionAttribute)
        {
          standardActionAttributeSet = true;
        }
        else if(attribute is LateCanExecuteAttribute)
        {
          action.LateCanExecute = true;
        }
        else if(ProcessActionFilterAttributes(attribute, action))
        { }
        else
        {
          unknownAttributes.Add(attribute);
        }
      }

      // Actions are Business level unless a StandardActionAttribute is present.
      action.ActionLevel = standardActionAttributeSet ? ActionLevel.Standard : ActionLevel.Business;
      ProcessUnknownActionAttributes(unknownAttributes, action);

      // Runs after the unknown-attribute hook, so subclass settings can affect the calculated
      // class id; a null or empty result leaves ActionResultClassId unchanged.
      var actionResultClassId = action.TryCalculateClassId();
      if (!string.IsNullOrEmpty(actionResultClassId))
      {
        action.ActionResultClassId = actionResultClassId;
      }
    }

    /// <summary>
    /// Process the action's filters.
    /// </summary>
    /// <returns>true when the filter was handled</returns>
    private bool ProcessActionFilterAttributes(object attribute, MacAction action)
    {
      var filterWasHandled = false;

      // These checks are independent ifs rather than else-ifs, so one attribute that implements
      // several filter interfaces is registered under each of them.
      if (attribute is IIsActionEnabledFilter isActionEnabledActionFilter)
      {
        action.AddIsActionEnabledFilter(isActionEnabledActionFilter);
        filterWasHandled = true;
      }

      if (attribute is ICanActionFilter canActionFilter)
      {
        action.AddCanActionFilter(canActionFilter);
        filterWasHandled = true;
      }
      if (attribute is IAsyncCanActionFilter asyncCanActionFilter)
      {
        action.AddAsyncCanActionFilter(asyncCanActionFilter);
        filterWasHandled = true;
      }

      if (attribute is IBeforeActionFilter beforeActionFilter)
      {
        action.AddBeforeActionFilter(beforeActionFilter);
        filterWasHandled = true;
      }
      if (attribute is IAfterActionFilter afterActionFilter)
      {
        action.AddAfterActionFilter(afterActionFilter);
        filterWasHandled = true;
      }
      if (attribute is IAfterActionResultFilter afterActionResultFilter)
      {
        action.AddAfterActionResultFilter(afterActionResultFilter);
        filterWasHandled = true;
      }
      return filterWasHandled;
    }

    /// <summary>
    /// Detects the folder text, 1) checks if the controller has a FolderAttribute, 2) falls back to the Assembly FolderAttribute, 3) falls back to the controller class name.
    /// </summary>
    private string FindAndDetermineFolderText(MethodInfo methodInfo)
    {
      // The lookup order is the controller type's attribute, then the assembly's attribute, then a
      // name derived from the controller type.
      var actionFolderAttribute = _controllerFolderCache.GetOrAdd(methodInfo.ReflectedType, GetActionFolderByType);
      if (actionFolderAttribute != null)
      {
        return actionFolderAttribute.Folder;
      }
      return ActionUri.ControllerNameFromControllerType(methodInfo.ReflectedType);
    }


    private static ActionFolderAttribute GetActionFolderByType(Type type)
    {
      var attributes = type.GetCustomAttributes(typeof(ActionFolderAttribute), true);
      ActionFolderAttribute actionFolderAttribute = null;
      // A folder attribute is used only when exactly one is found; otherwise the lookup falls back
      // to the assembly.
      if (attributes.Length == 1)
      {
        actionFolderAttribute = attributes[0] as ActionFolderAttribute;
      }
      return actionFolderAttribute ?? _assemblyFolderCache.GetOrAdd(type.Assembly, GetActionFolderByAssembly);
    }

    private static ActionFolderAttribute GetActionFolderByAssembly(Assembly assembly)
    {
      var attributes = assembly.GetCustomAttributes(typeof(ActionFolderAttribute), true);
      if (attributes.Length == 1)
      {
        return attributes[0] as ActionFolderAttribute;
      }

      return null;
    }

    /// <summary>
    /// Finds and creates Action with actionName for the supplied controller
    /// </summary>
    public MacAction CreateAction(ActionController controller, string actionName)
    {
      // Returns the first public instance method with this name that qualifies as an action,
      // following GetMethods order; null means no such method exists.
      var methods = controller.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public);
      foreach (var methodInfo in methods)
      {
        if (methodInfo.Name == actionName)
        {
          if (MethodIsAction(methodInfo))
          {
            return CreateActionFromMethodInfo(methodInfo, controller);
          }
        }
      }
      return null;
    }

    public void FillActionCache(ActionController controller, ConcurrentDictionary<string, MacAction> cache)
    {
      var methods = controller.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public);

      foreach (var methodInfo in methods)
      {
        if (MethodIsAction(methodInfo))
        {
          // Methods whose name is already cached are skipped, so among overloads only the first
          // qualifying one in GetMethods order is built.
          if (!cache.ContainsKey(methodInfo.Name))
          {
            var action = CreateActionFromMethodInfo(methodInfo, controller);
            cache.TryAdd(action.Name, action);
          }
        }
      }
    }

    private bool MethodIsAction(MethodInfo method)
    {
      // A method counts as an action only when its return type is supported and it carries no
      // RemoveActionAttribute, including one found through inheritance.
      if (TypeUtil.IsSupportedActionResultType(method.ReturnType))
      {
        var removeAttributes = method.GetCustomAttributes(typeof(RemoveActionAttribute), true);
        return removeAttributes.Length == 0;
      }
      return false;
    }
  }
}
