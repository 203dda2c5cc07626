/*
 * Describes one shell entry by its display data (title, subtitle, detail and icon) and its
 * identity (Id and RootId). It also declares the steps to prepare, initialize, check availability,
 * refresh and execute the entry, with or without a typed result and either synchronously or
 * asynchronously.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.MacAllan;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Application
{
    public interface IShellAction
    {
        UniqueId RootId { get; }
        
        string Detail { get; }
        
        bool HasIcon { get; }
        
        bool HasTitle { get; }
        
        object Icon { get; }
        
        string Id { get; }
        
        IReadOnlyCollection<string> RefreshOnClassIds { get; }
        
        string Subtitle { get; }
        
        string Title { get; }

        Task ExecuteAsync();
        
        void Execute();
        
        Task<T> ExecuteAsync<T>();
        
        T Execute<T>();
        
        Task<ImageValue> GetIconAsync();
        
        Task InitializeAsync();
        
        Task<bool> IsAvailableAsync();
        
        void Prepare();
        
        Task RefreshAsync();
    }
}
