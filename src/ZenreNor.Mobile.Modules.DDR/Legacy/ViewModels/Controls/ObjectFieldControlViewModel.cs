/*
 * Binds one object-model field to a questionnaire answer held in a DateTimeValue's
 * ObjectFieldValue. Initialize reads the field type, resolves the stored answer through
 * ObjectModel.For and exposes its ChangeObjectField. InitializeDataAsync then attaches a paged
 * lookup caller to editable lookup or enumeration fields and runs it. CommitAnswer writes the
 * field's streamable value back into the answer while the field stays editable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Models.Answers;
using ZenreNor.Mobile.Modules.DDR.Models.Configuration;
using ZenreNor.Mobile.Modules.DDR.Utilities;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    public class ObjectFieldControlViewModel : BaseControlViewModel<DateTimeValue>
    {
        public ExchangeFieldValueType FieldType { get; private set; } = ExchangeFieldValueType.None;

        /// <summary>
        /// IsSupported checks FieldType against this sequence. Any type outside it makes
        /// Initialize, InitializeDataAsync and CommitAnswer return early.
        /// </summary>
        public IEnumerable<ExchangeFieldValueType> SupportedTypes
        {
            get
            {
                yield return ExchangeFieldValueType.Boolean;
                yield return ExchangeFieldValueType.Date;
                yield return ExchangeFieldValueType.DateTime;
                yield return ExchangeFieldValueType.Text;
                yield return ExchangeFieldValueType.Double;
                yield return ExchangeFieldValueType.Drug;
                yield return ExchangeFieldValueType.Integer;
                yield return ExchangeFieldValueType.Lookup;
                yield return ExchangeFieldValueType.Enumeration;
                yield return ExchangeFieldValueType.LabValue;
                yield return ExchangeFieldValueType.Measurement;
                yield return ExchangeFieldValueType.Text;
                yield return ExchangeFieldValueType.Time;
            }
        }

        public override bool IsSupported
        {
            get { return SupportedTypes.ToList().Contains(FieldType); }
        }

        public ObjectFieldConfiguration ObjectFieldConfiguration
        {
            get { return GetConfigurationObject<ObjectFieldConfiguration>(); }
        }

        public bool ObjectFieldHasLookup
        {
            get { return ObjectFieldConfiguration.ObjectFieldHasLookup; }
        }

        private ObjectFieldAnswer ObjectFieldAnswer { get; set; }

        public IObjectModelField ObjectField { get; private set; }

        protected override bool GetIsEditable()
        {
            // If Initialize could not resolve a field, the control becomes read-only rather than
            // failing.
            return ObjectFieldConfiguration.IsEditable && ObjectField != null && !ObjectField.IsReadOnly;
        }

        protected override List<ItemAction> GetItemActionsSource()
        {
            return new List<ItemAction>();
        }

        protected override DateTimeValue CreateEmptyAnswer()
        {
            // The empty answer carries the current FieldType, which stays None until Initialize
            // reads one.
            return new DateTimeValue { ObjectFieldValue = new ObjectFieldValue { FieldType = FieldType } };
        }

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();
            // ObjectField is set only by Initialize, so this returns when that step found no
            // answer or no field.
            if (!IsSupported || Answer.ObjectFieldValue?.ObjectFieldAnswer == null || ObjectField == null)
                return;

            if (ObjectFieldHasLookup && (FieldType == ExchangeFieldValueType.Lookup || FieldType == ExchangeFieldValueType.Enumeration))
            {
                if (IsEditable)
                {
                    // The caller is built from the configuration, a void result model made from
                    // AnswerSet, and the tree item's object id. It is wrapped as a pager and
                    // executed once, so choices exist before the view binds. Read-only fields get
                    // no caller.
                    ObjectField.LookupServiceCaller = QuestionnaireRepository.Instance
                        .GetObjectFieldQuestionLookUpServiceCaller(ObjectFieldConfiguration,
                                                                   DDRUtilities.CreateVoidQuestionnaireResultModel(AnswerSet),
                                                                   TreelayItem.ObjectId).AsPager();
                    await ObjectField.LookupServiceCaller.ExecuteAsync();
                }

                // This is set for read-only fields too, so the lookup path is Description whether
                // or not a caller was attached.
                ObjectField.LookupFieldPath = "Description";
            }

            RaisePropertyChanged(nameof(ObjectField));
        }

        protected override void Initialize()
        {
            // FieldType is read before the support check because IsSupported depends on it.
            FieldType = Answer.ObjectFieldValue.FieldType.Value;
            if (!IsSupported || Answer.ObjectFieldValue?.ObjectFieldAnswer == null)
                return;

            // The as-cast yields null for any other answer type, which ends initialization here.
            ObjectFieldAnswer = ObjectModel.For(Answer.ObjectFieldValue.ObjectFieldAnswer) as ObjectFieldAnswer;
            if (ObjectFieldAnswer == null)
                return;

            ObjectField = ObjectFieldAnswer.ChangeObjectField;
            if (ObjectField == null)
                return;

            Answer.ObjectFieldValue.SetValue(ObjectField.GetStreamableValue());
        }

        protected override void CommitAnswer()
        {
            // Non-editable or read-only fields keep the value that Initialize wrote.
            if (!IsSupported || ObjectField == null || !IsEditable || ObjectField.IsReadOnly) 
                return;

            Answer.ObjectFieldValue.SetValue(ObjectField.GetStreamableValue());
        }

        public override bool IsFilledRequiredField()
        {
            // With no resolved field the null-conditional yields null, so the field counts as
            // empty.
            return ObjectField?.Value != null;
        }
    }
}
