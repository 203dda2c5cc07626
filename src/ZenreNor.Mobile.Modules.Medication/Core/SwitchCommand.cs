/*
 * Forwards CanExecute and Execute to whichever command a delegate picks for the parameter, and
 * mirrors an AsyncUICommand's label in Text.
 */
using System;
using System.Windows.Input;
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Medication.Core
{
  public class SwitchCommand : Notifier, ICommand
  {
    private string _text;

    private readonly Func<object, ICommand> _activeCommand;

    public string Text
    {
      get => _text;
      set
      {
        _text = value;
        RaisePropertyChanged("Text");
      }
    }

    public SwitchCommand(Func<object, ICommand> activeCommand)
    {
      _activeCommand = activeCommand;
    }

    public bool CanExecute(object parameter)
    {
      // The command is picked anew on each check, so the choice can vary, and a null pick means
      // not executable.
      var command = _activeCommand(parameter);
      if (command is AsyncUICommand asyncUiCommand)
      {
        Text = asyncUiCommand.Text;
      }

      return command != null && command.CanExecute(parameter);
    }

    public void Execute(object parameter)
    {
      _activeCommand(parameter).Execute(parameter);
    }

    public event EventHandler CanExecuteChanged;

    /// <summary>
    /// Call this when the pick may change, so bound controls query CanExecute again and refresh
    /// Text.
    /// </summary>
    public void InvalidateCanExecute()
    {
      CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
  }
}
