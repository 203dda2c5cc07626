/*
 * A disposable page summary that exposes a title and a command.
 */
using ZenreNor.Mobile.Core.Mvvm;
using System;
using System.Windows.Input;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    internal interface IMinimalizedPage : IDisposable
    {
        string Title { get; }

        ICommand Command { get; }
    }
}
