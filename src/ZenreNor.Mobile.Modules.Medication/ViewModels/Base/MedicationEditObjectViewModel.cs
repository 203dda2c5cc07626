using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels.Base
{
    /// <summary>
    /// A view model containing a model that can be edited on the view.
    /// </summary>
	public abstract class MedicationEditObjectViewModel<TObjectModel> : EditObjectViewModel<TObjectModel>
		where TObjectModel : IObjectModel
	{
		#region Fields

		private bool _isValueChanging;
		#endregion

		#region Properties

        /// <summary>
        /// If the object is currently updating.
        /// </summary>
		public bool Updating { get; set; }
        
        /// <summary>
        /// Indicates if a field value change has started
        /// </summary>
        public bool IsValueChanging
        {
            get { return _isValueChanging; }
            set
            {
                _isValueChanging = value;
                RaisePropertyChanged(nameof(IsValueChanging));
            }
        }
      
        /// <summary>
        /// Command called while the value of a field is changing.
        /// </summary>
        public ICommand FieldValueChangedCommand { get; }

        /// <summary>
        /// And AlterCommand called after a field has lost focus and the value changed.
        /// </summary>
        public ICommand AlterFieldValueCommand { get; }
		#endregion	
		
		#region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="MedicationEditObjectViewModel{TObjectModel}"/>.
        /// </summary>
		public MedicationEditObjectViewModel(TObjectModel currentObject) : base(currentObject)
		{
            FieldValueChangedCommand = new Command(FieldValueChanged);
            AlterFieldValueCommand = new Command(AlterFieldValue);
        }
		#endregion
		
		#region Methods
        /// <summary>
        /// Retrieves an updated version of the object from the service.
        /// </summary>
        public abstract Task<TObjectModel> AlterFieldValue(IObjectModelField field);

	    /// <summary>
	    /// Checks whether the value of a field should be altered.
	    /// </summary>
	    /// <param name="field">Field to check.</param>
	    /// <returns>'True' if the field value should be altered, else 'false'.</returns>
	    private bool CanAlterFieldValue(IObjectModelField field)
	    {
	        // While an alter call is in flight, no other field change is sent, so server responses
	        // cannot overlap.
	        if (Updating)
	        {
	            return false;
	        }

	        // A reference field whose original value is a void object counts as empty, so any
	        // non-null new value counts as a change.
	        if (field.FieldType == ExchangeFieldValueType.ObjectReferenceByOrigId && field.OriginalValue != null && ((ObjectModel) field.OriginalValue).IsVoid())
	        {
	            return field.Value != null;
            }
	        // In all other cases, a change is any value not equal to the original. Static Equals
	        // handles null on either side.
	        return !Equals(field.Value, field.OriginalValue);
	    }

        /// <summary>
        /// Indicate that a field value is changing and allows validation to use the new value.
        /// </summary>
        /// <param name="obj">Field to have its value changed</param>
        public void FieldValueChanged(object obj)
        {
            var field = (IObjectModelField)obj;
            // This is true only when the edit would actually be sent, so validation uses the new
            // value only then.
            IsValueChanging = CanAlterFieldValue(field);
        }

        /// <summary>
        /// Changes the value of a field, and retrieves updated object from the service.
        /// </summary>
        /// <param name="obj">Field to alter.</param>
        public async void AlterFieldValue(object obj)
        {
            var field = (IObjectModelField)obj;
            // Unchanged values and edits made during a running update are ignored, so no server
            // call is made for them.
            if (!CanAlterFieldValue(field))
            {
                return;
            }
            //Field value change had started, validation is unavailable and UI is updating
            IsValueChanging = true;
            Updating = true;
            try
            {
                //Alter the object, acquiring new validation
                var updatedObjectModel = await AlterFieldValue(field).WithActivityIndicatorAsync(this);
           
                if (updatedObjectModel == null)
                {
                    await ServiceLocator.Default.GetService<INavigationService>().ShowToastAsync(string.Format(Strings.ServiceCall_Error_AlterField, field.FieldName), true, 4000);
                    // On a failed call, the field is reset to its original value so the view
                    // matches the unchanged object.
                    field.Value = field.OriginalValue;
                    return;
                }
                //Update the model with new validation and new data gathered from the call
                UpdateEditableObjectModel(updatedObjectModel);
            }
            finally
            {
                // Both flags are always cleared, also on a null result or an exception, so later
                // edits are not blocked.
                IsValueChanging = false;
                Updating = false;
            }
        }

        /// <summary>
        /// Updates the <see cref="MedicationEditObjectViewModel{TObjectModel}.EditableObjectModel"/> with the given <see cref="TObjectModel"/> and updates the validation messages of the edited objects.
        /// </summary>
        public void UpdateEditableObjectModel(TObjectModel editableObjectModel)
        {
            // The model is replaced first so the validation messages are rebuilt from the new
            // object.
            EditableObjectModel = editableObjectModel;
            UpdateValidationMessages();
        }
        #endregion
    }
}
