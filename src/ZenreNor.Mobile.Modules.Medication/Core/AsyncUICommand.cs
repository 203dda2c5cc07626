/*
 * Adds a display text and an image id to AsyncCommand; ActionSheetCommand reads both to build its
 * sheet entries.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;

namespace ZenreNor.Mobile.Modules.Medication.Core {
  public class AsyncUICommand : AsyncCommand {
    public string Text { get; }
    public string ImageId { get; }

    /// <summary>
    /// Passes null as the canExecute predicate to the base.
    /// </summary>
    public AsyncUICommand(string text, string imageId, Func<object, Task> execute) : this(text, imageId, execute, null) {}

    public AsyncUICommand(string text, string imageId, Func<object, Task> execute, Func<object, bool> canExecute) : base(execute, canExecute) {
      Text = text;
      ImageId = imageId;
    }
  }
}
