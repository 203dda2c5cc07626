/*
 * Base model for medication objects: it optionally carries a post status and validation messages
 * returned with a posted object, and derives a read-only state from its fields.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Medication.Models.Base
{
	public abstract class MedicationBaseObjectModel : ObjectModel
	{
		public PostStatus PostStatus { get; private set; }
		private IEnumerable<string> _validationMessages;
		public IEnumerable<string> ValidationMessages
		{
			get => _validationMessages;
			set
			{
				_validationMessages = value;
				RaisePropertyChanged(nameof(ValidationMessages));
			}
		}
		public bool? _readOnly;
		public bool ReadOnly
		{
			// If no explicit value was set, the model is read-only only when every available field
			// is, and a model with no fields counts as read-only. Once set, the explicit value
			// wins.
			get => !_readOnly.HasValue ? GetAvailableFields().All(field => field.IsReadOnly) : _readOnly.Value;
			set => _readOnly = value;
		}

		protected MedicationBaseObjectModel(ExchangeObject dataSource) : base(dataSource) { }
		protected MedicationBaseObjectModel(ExchangeObjectWithStatus<PostStatus> dataSource) : base(dataSource.Object)
		{
			PostStatus = dataSource.Status;
			// A message of "a,,b" yields ["a","b"]. A null message leaves ValidationMessages null.
			ValidationMessages = dataSource.Message?.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		}
	}
}
