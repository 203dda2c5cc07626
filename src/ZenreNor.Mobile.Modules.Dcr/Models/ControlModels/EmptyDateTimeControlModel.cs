/*
 * Edits a date-time field that can hold an empty marker by splitting it into a nullable Date and a
 * nullable Time. Setting either part rebuilds Value through UpdateValue. On load or restore, empty
 * markers become null parts, and the loaded value is then put back unchanged.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using static ZenreNor.PlatformServices.Shared.SharedConstants;

namespace ZenreNor.Mobile.Modules.Dcr.Models.ControlModels
{
	public class EmptyDateTimeControlModel : BaseControlModel< DateTime? >
	{
		#region Fields
		private TimeSpan? _time;
		private DateTime? _date;
		#endregion

		#region Properties
		protected override PostValueFieldType FieldType { get { return PostValueFieldType.EmptyDateTime; } }

		public TimeSpan? Time
		{
			get { return _time; }
			set
			{
				// Equal values return early, so no rebuild and no change notice happen.
				if ( Equals( _time, value ) )
					return;

				_time = value;
				UpdateValue();
				RaisePropertyChanged( nameof( Time ) );
			}
		}

		public DateTime? Date
		{
			get { return _date; }
			set
			{
				// Only the date portion is compared and stored, so any time on the incoming value
				// is dropped.
				if ( Equals( _date?.Date, value?.Date ) )
					return;

				_date = value?.Date;
				UpdateValue();
				RaisePropertyChanged( nameof( Date ) );
			}
		} 
		#endregion

		#region Constructors
		public EmptyDateTimeControlModel( string fieldName, string title ) : base( fieldName, title ) {}
		#endregion

		#region Methods
		protected override void UpdateControlModelWithObjectModelField( IObjectModelField field )
		{
			if ( field == null ) 
				return;
			base.UpdateControlModelWithObjectModelField( field );
			// The base update runs first, and then its raw value is split into Date and Time.
			InitializeDateAndTime( (DateTime)field.Value );
		}

		public override async Task RestoreOriginalValueAsync()
		{
			await Semaphore.WaitAsync();
			try
			{
				// The flag stays cleared while Date, Time and Value are reset, and the finally
				// block sets it back and releases the semaphore even when the reset throws.
				DoRetrieveNewData = false;
				InitializeDateAndTime( OriginalValue );
			}
			finally
			{
				DoRetrieveNewData = true;
				Semaphore.Release();
			}
		}

		private void InitializeDateAndTime( DateTime? dateTime )
		{
			var currentDate = dateTime?.Date;
			// Date is set before Time, and each setter calls UpdateValue, so the final assignment
			// below overrides whatever those rebuilds produced.
			Date = IsEmptyDate( currentDate) ? null : dateTime?.Date;
			Time = IsEmptyDateTime( dateTime ) ? null : dateTime?.TimeOfDay;
			// Keep the loaded value, so an empty marker is not replaced by a different one.
			Value = dateTime;
		}

		private bool IsEmptyDate( DateTime? date )
		{
			// A date counts as empty when it is null, equals CSEMPTYDATE or CSEODATE, or is empty
			// as a date-time.
			return date == CSDateTime.CSEMPTYDATE || date == CSDateTime.CSEODATE || !date.HasValue || IsEmptyDateTime( date );
		}

		private bool IsEmptyDateTime( DateTime? dateTime )
		{
			return dateTime == CSDateTime.CSEMPTYDT || !dateTime.HasValue;
		}

		private void UpdateValue()
		{
			// With no Date the value becomes CSEMPTYDT, with a Date but no Time it is that date at
			// midnight, and otherwise Date plus Time.
			if ( Date == null )
				Value = CSDateTime.CSEMPTYDT;
			else if ( Time == null )
				Value = Date;
			else
				Value = Date + Time;
		}
		#endregion
	}
}
