/*
 * ShowPageAsync takes an IPage with an optional dismiss callback and an expanded flag;
 * DismissAsync's flag decides whether a dismiss callback is invoked.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface ISheetService
    {
        void CreatePageRenderer(IPage page);

        Task ShowPageAsync(IPage page, Action dismissCallback = null, bool isExpanded = false);

        Task DismissAsync(bool invokeDismissCallback = true);

        IPage GetPage();

        void ExpandCurrentSheet();
    }
}
