using System;

namespace ZenreNor.MacAllan
{
  /// <summary>
  /// The result of an Action when the action returns an object
  /// </summary>
  public class ActionResult<T> : IActionResult<T>
  {
    private readonly T _result;
    public IActionExecutingContext ActionExecutingContext { get; set; }
    public virtual bool IsDelayedResult { get { return false; } }

    public ActionResult(T result)
    {
      _result = result;
    }

    /// <summary>
    /// Executes the action.
    /// </summary>
    public virtual T Execute()
    {
      return _result;
    }
  }
}
