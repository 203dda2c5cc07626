/*
 * Combines several AsyncUICommand instances into one command that, when run, asks the navigation
 * service to show an action sheet. The sheet lists each wrapped command's text and image, with a
 * subtitle and a cancel label. While the sheet is awaited, the command reports that it cannot
 * execute, so it cannot open a second sheet.
 */
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Medication.Core
{
  public class ActionSheetCommand : AsyncUICommand
  {
    private readonly string _subtitle;
    private readonly string _cancelText;
    
    private readonly List<ActionSheetItem> _actionSheetItems;
    private volatile bool _isExecuting;

    public ActionSheetCommand(string text, string imageId, string subtitle, string cancelText, params AsyncUICommand[] commands)
      : base(text, imageId, null, null)
    {
      _subtitle = subtitle;
      _cancelText = cancelText;
      _actionSheetItems = CreateActionSheetItems(commands);
    }

    public override bool CanExecute(object parameter)
    {
      // Enabled only when no sheet is open and at least one wrapped command can run; with no
      // commands, Any returns false and the command stays disabled.
      return !_isExecuting && _actionSheetItems.Any(actionItem => actionItem.CanExecute(parameter));
    }

    public override async void Execute(object parameter)
    {
      _isExecuting = true;
      InvalidateCanExecute();

      try
      {
        await ServiceLocator.Default
                                    .GetService<INavigationService>()
                                    .ShowActionSheetAsync(Text, _subtitle, _cancelText, _actionSheetItems, false);
      }
      finally
      {
        // Because this is in finally, the flag resets even if showing the sheet throws, so the
        // command does not stay disabled.
        _isExecuting = false;
        InvalidateCanExecute();
      }
    }

    private static List<ActionSheetItem> CreateActionSheetItems(params AsyncUICommand[] commands)
    {
      // Each item calls the wrapped command's Execute and CanExecute, and a null ImageId becomes
      // an empty string.
      return commands.Select(c => new ActionSheetItem(c.Text, c.ImageId ?? "", c.Execute, c.CanExecute)).ToList();
    }
  }
}
