/*
 * Contract for a bindable control model that is initialized from an object model field. It keeps
 * an original value that it can restore or overwrite, and it builds a PostValueField for posting.
 * Two events report value changes and change-queue requests, and INotifyPropertyChanged supports
 * binding.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Models
{
    public interface IBaseControlModel : INotifyPropertyChanged
    {
        event EventHandler ValueChangedEvent;

        event EventHandler AddChangeToQueueEvent;

        string Title { get; }

        string ErrorMessage { get; set; }

        string FieldName { get; }

        bool IsEnabled { get; set; }

        bool IsSupported { get; }

        bool DoRetrieveNewData { get; set; }

        bool HasChanges(IObjectModelField field);

        Task RestoreOriginalValueAsync();

        void UpdateOriginalValue();

        void UpdateDraftWithValue();

        void AddChangeToQueueIfNeeded();

        Task InitializeControlModelWithObjectModelFieldAsync(IObjectModelField objectData);

        Task RefreshAsync();

        PostValueField GetPostValueField();
    }
}
