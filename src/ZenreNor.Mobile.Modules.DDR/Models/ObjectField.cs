/*
 * Answer field that pushes edits back into its answer set. The first Value change only ends
 * initialization; each later change while IsDirty is set calls CommitAnswerInAnswerSet.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using System;
using System.ComponentModel;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
    public class ObjectField<TValue> : CustomObjectModelField<TValue>, IObjectField
    {
        public override bool IsReadOnly { get; }
        public override bool? IsRequired { get; }
        public Action CommitAnswerInAnswerSet { get; set; }

        public override string Tooltip => string.Empty;
        public bool IsInitializing { get; private set; } = true;

        /// <summary>
        /// Creates a field of the given type holding the given answer value.
        /// </summary>
        public ObjectField(ExchangeFieldValueType fieldType, TValue value, bool isEditable, bool isRequired) : base(string.Empty, fieldType, value)
        {
            // Editable and read-only are inverse views of the same constructor flag.
            IsReadOnly = !isEditable;
            IsRequired = isRequired;
            PropertyChanged += ObjectField_PropertyChanged;
        }

        private void ObjectField_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Value))
            {
                // Example: the first Value change, such as loading the stored answer, just clears
                // IsInitializing. A later user edit that leaves the field dirty invokes the commit
                // action, if one is set.
                if (IsDirty && (IsInitializing == false))
                {
                    CommitAnswerInAnswerSet?.Invoke();
                }

                if (IsInitializing)
                {
                    IsInitializing = false;
                }
            }
        }
    }
}
