/*
 * Holds one editable form field's value, title, enabled state and error text, and notifies
 * bindings through PropertyChanged. Each real change to Value passes through OnCurrentValueChanged
 * into UpdateDraftWithValue, which sends a FieldValueChange through AddChangeToQueueEvent and then
 * raises ValueChangedEvent. Initialization and restore take the shared semaphore and clear
 * DoRetrieveNewData, so the values they assign are not sent as changes. OriginalValue is the
 * baseline that HasChanges, HasValueChanged and RestoreOriginalValueAsync compare against or
 * restore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models.ControlModels
{
    public abstract class BaseControlModel<T> : IBaseControlModel, INotifyPropertyChanged
    {
        private bool _isEnabled;
        private string _errorMessage;
        private T _value;
        private string _title;

        /// <summary>
        /// Set by UpdateOriginalValue and read as the unedited value for change checks and
        /// restores.
        /// </summary>
        protected T OriginalValue { get; set; }

        protected abstract PostValueFieldType FieldType { get; }

        /// <summary>
        /// Created with a count of one, so only one initialization or restore runs at a time.
        /// </summary>
        protected SemaphoreSlim Semaphore { get; }

        public event EventHandler ValueChangedEvent;

        public event EventHandler AddChangeToQueueEvent;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// While false, a change to Value still raises PropertyChanged but sends no change events.
        /// </summary>
        public bool DoRetrieveNewData { get; set; }
        
        public virtual bool IsSupported { get; } = true;

        public string FieldName { get; set; }
        
        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (!Equals(_isEnabled, value))
                {
                    _isEnabled = value;
                    RaisePropertyChanged(nameof(IsEnabled));
                }
            }
        }
        
        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                if (!Equals(_errorMessage, value))
                {
                    _errorMessage = value;
                    RaisePropertyChanged(nameof(ErrorMessage));
                }
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                if (!Equals(_title, value))
                {
                    _title = value;

                    RaisePropertyChanged(nameof(Title));
                }
            }
        }

        protected virtual bool UsesUnfocusForValueChanged { get; }

        public T Value
        {
            get => _value;
            set
            {
                // Events fire only when the default comparer sees a difference, so setting an
                // equal value is silent.
                if (!EqualityComparer<T>.Default.Equals(_value, value))
                {
                    _value = value;
                    OnCurrentValueChanged();
                    RaisePropertyChanged(nameof(Value));
                }
            }
        }

        public BaseControlModel(string fieldName, string title)
        {
            FieldName = fieldName;
            Title = title;
            Semaphore = new SemaphoreSlim(1, 1);
        }

        /// <summary>
        /// Clears all changes that were made.
        /// </summary>
        public virtual async Task RestoreOriginalValueAsync()
        {
            await Semaphore.WaitAsync();
            try
            {
                // Assigning OriginalValue below would otherwise send it as a new edit.
                DoRetrieveNewData = false;

                Value = OriginalValue;
            }
            finally
            {
                // This ends as true even if the flag was false before the call.
                DoRetrieveNewData = true;
                Semaphore.Release(1);
            }
        }

        /// <summary>
        /// Refreshes holder.
        /// </summary>
        public virtual Task RefreshAsync()
        {
            return Task.CompletedTask;
        }

        public virtual PostValueField GetPostValueField()
        {
            return new PostValueField(FieldName, FieldType, Value);
        }

        public bool HasChanges(IObjectModelField field)
        {
            // True if the read-only state differs or the value differs. For example, with
            // field.IsReadOnly true and IsEnabled true, !IsEnabled is false, so the first test
            // already reports a change.
            return !field.IsReadOnly.Equals(!IsEnabled) ||
                   HasValueChanged(field.Value);
        }

        public void UpdateOriginalValue()
        {
            OriginalValue = Value;
        }

        public void UpdateDraftWithValue()
        {
            if (DoRetrieveNewData)
            {
                // Changes are forwarded only when both events have subscribers.
                if (AddChangeToQueueEvent != null && ValueChangedEvent != null)
                {
                    // The FieldValueChange is passed as the sender argument, not as the event
                    // args.
                    AddChangeToQueueEvent.Invoke(new FieldValueChange(FieldName, GetPostValueField()), null);
                    ValueChangedEvent.Invoke(this, null);
                }
            }
        }

        public virtual void AddChangeToQueueIfNeeded()
        {
            // Applies only to subtypes that return true here, and compares the current Value
            // against OriginalValue.
            if (UsesUnfocusForValueChanged && HasValueChanged(Value))
            {
                AddChangeToQueueEvent.Invoke(new FieldValueChange(FieldName, GetPostValueField()), null);
            }
        }

        /// <summary>
        /// This is how the model should be initialized.
        /// This method will call the semaphore.
        /// </summary>
        public async Task InitializeControlModelWithObjectModelFieldAsync(IObjectModelField objectModelField)
        {
            await Semaphore.WaitAsync();
            try
            {
                DoRetrieveNewData = false;
                // Because the flag is false, loading the field's value sends no change events.
                UpdateControlModelWithObjectModelField(objectModelField);
            }
            finally
            {
                DoRetrieveNewData = true;
                Semaphore.Release();
            }
        }

        protected virtual void UpdateControlModelWithObjectModelField(IObjectModelField objectModelField)
        {
            if (objectModelField == null)
            {
                return;
            }

            // The enabled state is copied even when IsSupported is false, but the value is loaded
            // only when it is true.
            IsEnabled = !objectModelField.IsReadOnly;

            if (IsSupported)
            {
                // The cast throws if the field's value is not a T, or if it is null and T is a
                // value type.
                SetValue((T) objectModelField.Value);
                // Makes the loaded value the new baseline, so HasValueChanged reports false right
                // after loading.
                UpdateOriginalValue();
            }
        }

        protected virtual void SetValue(T newValue)
        {
            Value = newValue;
        }

        protected void RaisePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Base method that is called when the current value is changed in the frontend.
        /// </summary>
        protected virtual void OnCurrentValueChanged()
        {
            UpdateDraftWithValue();
        }

        /// <summary>
        /// Checks if the given value differs from the original value.
        /// </summary>
        protected virtual bool HasValueChanged(object newValue)
        {
            // The argument is cast to T, so any object that is not a T throws.
            return !EqualityComparer<T>.Default.Equals(OriginalValue, (T) newValue);
        }
    }
}
