/*
 * Picks the control model for a form field from its exchange field type and returns it as the
 * common IBaseControlModel. Each field type handled here gets its own model, and any other type
 * falls back to UnsupportedTypeModel. Only the lookup picker is given the registration reference.
 */
using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dcr.Models;
using ZenreNor.Mobile.Modules.Dcr.Models.ControlModels;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Factories
{
	public static class ControlModelFactory
	{
		#region Methods
		public static IBaseControlModel CreateControlModelForField( IObjectModelField field, HiXObjectReference dcrRegistrationId, string title )
		{
			// ObjectMemo and Alpha share the memo control, and Integer and PureInteger share the
			// integer control. Every model gets the field's name and the title that was passed in.
			switch ( field.FieldType )
			{
				case ExchangeFieldValueType.ObjectMemo:
				case ExchangeFieldValueType.Alpha:
					return new MemoControlModel( field.FieldName, title );
				case ExchangeFieldValueType.EmptyDateTime:
					// We use a different control since a empty date-time can't be plotted as separate date and time at the moment.
					return new EmptyDateTimeControlModel( field.FieldName, title );
				case ExchangeFieldValueType.Boolean:
					return new BooleanControlModel( field.FieldName, title );
				case ExchangeFieldValueType.Integer:
				case ExchangeFieldValueType.PureInteger:
					return new IntegerControlModel( field.FieldName, title );
				case ExchangeFieldValueType.Lookup:
					// Only the picker takes dcrRegistrationId, because its lookup provider needs
					// the registration when it asks for the list of choices.
					return new PickerViewControlModel( field.FieldName, title, dcrRegistrationId );
				default:
					return new UnsupportedTypeModel( field.FieldName, title);
			}
		}
		#endregion
	}
}
