namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// Names of the fields of the medication exchange objects (administer actions, infusions, view data and its elements); each name is the field name itself.
    /// </summary>
    public static class ExchangeObjectNames
    {
        /// <summary>
        /// The ActionTypeCode field.
        /// </summary>
        public const string ActionTypeCode = nameof(ActionTypeCode);

        /// <summary>
        /// The AdministerActions field.
        /// </summary>
        public const string AdministerActions = nameof(AdministerActions);

        /// <summary>
        /// The Administration field.
        /// </summary>
        public const string Administration = nameof(Administration);

        /// <summary>
        /// The AdministrationNotes field.
        /// </summary>
        public const string AdministrationNotes = nameof(AdministrationNotes);

        /// <summary>
        /// The AllowEmpty field.
        /// </summary>
        public const string AllowEmpty = nameof(AllowEmpty);

        /// <summary>
        /// The AutoFill field.
        /// </summary>
        public const string AutoFill = nameof(AutoFill);

        /// <summary>
        /// The BatchNumber field.
        /// </summary>
        public const string BatchNumber = nameof(BatchNumber);

        /// <summary>
        /// The Column field.
        /// </summary>
        public const string Column = nameof(Column);

        /// <summary>
        /// The ColumnCount field.
        /// </summary>
        public const string ColumnCount = nameof(ColumnCount);

        /// <summary>
        /// The Content field.
        /// </summary>
        public const string Content = nameof(Content);

        /// <summary>
        /// The CurrentAction field.
        /// </summary>
        public const string CurrentAction = nameof(CurrentAction);

        /// <summary>
        /// The Decimals field.
        /// </summary>
        public const string Decimals = nameof(Decimals);

        /// <summary>
        /// The Description field.
        /// </summary>
        public const string Description = nameof(Description);

        /// <summary>
        /// The DisplayField field.
        /// </summary>
        public const string DisplayField = nameof(DisplayField);

        /// <summary>
        /// The DynamicTypedValue field.
        /// </summary>
        public const string DynamicTypedValue = nameof(DynamicTypedValue);

        /// <summary>
        /// The Elements field.
        /// </summary>
        public const string Elements = nameof(Elements);

        /// <summary>
        /// The FieldDisplayName field.
        /// </summary>
        public const string FieldDisplayName = nameof(FieldDisplayName);

        /// <summary>
        /// The FieldDisplayValue field.
        /// </summary>
        public const string FieldDisplayValue = nameof(FieldDisplayValue);

        /// <summary>
        /// The FieldName field.
        /// </summary>
        public const string FieldName = nameof(FieldName);

        /// <summary>
        /// The Focus field.
        /// </summary>
        public const string Focus = nameof(Focus);

        /// <summary>
        /// The Index field.
        /// </summary>
        public const string Index = nameof(Index);

        /// <summary>
        /// The InfusionActionItem field.
        /// </summary>
        public const string InfusionActionItem = nameof(InfusionActionItem);

        /// <summary>
        /// The IsAdministered field.
        /// </summary>
        public const string IsAdministered = nameof(IsAdministered);

        /// <summary>
        /// The IsApproved field.
        /// </summary>
        public const string IsApproved = nameof(IsApproved);

        /// <summary>
        /// The IsContinuous field.
        /// </summary>
        public const string IsContinuous = nameof(IsContinuous);

        /// <summary>
        /// The IsDispensed field.
        /// </summary>
        public const string IsDispensed = nameof(IsDispensed);

        /// <summary>
        /// The IsStarted field.
        /// </summary>
        public const string IsStarted = nameof(IsStarted);

        /// <summary>
        /// The LookupCollection field.
        /// </summary>
        public const string LookupCollection = nameof(LookupCollection);

        /// <summary>
        /// The Markers field.
        /// </summary>
        public const string Markers = nameof(Markers);

        /// <summary>
        /// The NumericField field.
        /// </summary>
        public const string NumericField = nameof(NumericField);

        /// <summary>
        /// The NumericSource field.
        /// </summary>
        public const string NumericSource = nameof(NumericSource);

        /// <summary>
        /// The Object field.
        /// </summary>
        public const string Object = nameof(Object);

        /// <summary>
        /// The PreparedActions field.
        /// </summary>
        public const string PreparedActions = nameof(PreparedActions);

        /// <summary>
        /// The PrescriptionNotifications field.
        /// </summary>
        public const string PrescriptionNotifications = nameof(PrescriptionNotifications);

        /// <summary>
        /// The Presets field.
        /// </summary>
        public const string Presets = nameof(Presets);

        /// <summary>
        /// The ReadOnly field.
        /// </summary>
        public const string ReadOnly = nameof(ReadOnly);

        /// <summary>
        /// The Row field.
        /// </summary>
        public const string Row = nameof(Row);

        /// <summary>
        /// The RowCount field.
        /// </summary>
        public const string RowCount = nameof(RowCount);

        /// <summary>
        /// The RowSpan field.
        /// </summary>
        public const string RowSpan = nameof(RowSpan);

        /// <summary>
        /// The Rows field.
        /// </summary>
        public const string Rows = nameof(Rows);

        /// <summary>
        /// The Source field.
        /// </summary>
        public const string Source = nameof(Source);

        /// <summary>
        /// The Span field.
        /// </summary>
        public const string Span = nameof(Span);

        /// <summary>
        /// The StartDateTime field.
        /// </summary>
        public const string StartDateTime = nameof(StartDateTime);

        /// <summary>
        /// The StopDateTime field.
        /// </summary>
        public const string StopDateTime = nameof(StopDateTime);

        /// <summary>
        /// The Target field.
        /// </summary>
        public const string Target = nameof(Target);

        /// <summary>
        /// The Title field.
        /// </summary>
        public const string Title = nameof(Title);

        /// <summary>
        /// The TypeCode field.
        /// </summary>
        public const string TypeCode = nameof(TypeCode);

        /// <summary>
        /// The Value field.
        /// </summary>
        public const string Value = nameof(Value);

        /// <summary>
        /// The ViewData field.
        /// </summary>
        public const string ViewData = nameof(ViewData);
    }
}
