/*
 * Base view model for medication models that keeps a ResultObject next to the current object and
 * returns it as the result of both commit and discard. ValidationMessages prefers messages set
 * directly and otherwise falls back to the result object's messages.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Models.Base;

namespace ZenreNor.Mobile.Modules.Medication.Core
{
  public abstract class MedicationObjectViewModel<TModel> : ObjectViewModel<TModel> where TModel : MedicationBaseObjectModel
  {
    private IEnumerable<string> _validationMessages;
    public IEnumerable<string> ValidationMessages
    {
      // Setting this to null restores the fallback; if ResultObject is also null, the result is
      // null.
      get => _validationMessages ?? ResultObject?.ValidationMessages;

      set
      {
        _validationMessages = value;
        RaisePropertyChanged(nameof(ValidationMessages));
      }
    }

    private TModel _resultObject;
    
    public override TModel CurrentObject
    {
      get => base.CurrentObject;
      // The old value is read before assignment, so overrides of CurrentObjectChanged receive both
      // the old and the new value.
      protected set
      {
        var old = base.CurrentObject;
        base.CurrentObject = value;

        CurrentObjectChanged(old, base.CurrentObject);
      }
    }


    public TModel ResultObject
    {
      get => _resultObject;
      set
      {
        _resultObject = value;
        RaisePropertyChanged(nameof(ResultObject));
        // Raised as well because the fallback getter depends on ResultObject.
        RaisePropertyChanged(nameof(ValidationMessages));
      }
    }

    public virtual void CurrentObjectChanged(TModel oldValue, TModel newValue)
    {
    }

    protected override object DetermineCommitResult()
    {
      return ResultObject;
    }

    protected override object DetermineDiscardResult()
    {
      return ResultObject;
    }
  }
}
