/*
 * Models one administration action of an infusion on top of the shared infusion-action base.
 * CreateField turns the nested action item, view data and administration notes into typed models.
 * Every other field falls back to the base field. Most properties read a named field. BatchNumber
 * and ViewData write back into their field and raise change notifications. DosageOnTime,
 * PrescribeAction, ScanType and LocationId are plain client-side properties with no backing field.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions.Base;
using ZenreNor.Mobile.Modules.Medication.Models.View;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Medication.Models.Infusions
{
	public class AdministerAction : InfusionActionBase
	{
		public ObjectModel Administration => this[ExchangeObjectNames.Administration].ValueAs<ObjectModel>();

		public string BatchNumber
		{
			get => base[ExchangeObjectNames.BatchNumber].ValueAs<string>();
			set
			{
				this[ExchangeObjectNames.BatchNumber].SetValue(value);
				RaisePropertyChanged(nameof(BatchNumber));
			}
		}

		public DosageOnTimeModel DosageOnTime { get; set; }

		public ObjectModel PrescribeAction { get; set; }

		/// <summary>
		/// These defaults apply to every new action until a caller replaces them.
		/// </summary>
		public HiXObjectReference ScanType { get; set; } = new HiXObjectReference("MEDICAT_SCANTYPE", "N");

		public HiXObjectReference LocationId { get; set; } = new HiXObjectReference("CSZISLIB_LOCATION");

		public AdministerAction(ExchangeObject dataSource) : base(dataSource)
		{
		}

		public AdministerAction(ExchangeObjectWithStatus<PostStatus> dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// The field factory runs per field name. Each of these fields has its value wrapped in the
		/// matching typed model, so the typed ValueAs calls below get those types.
		/// </summary>
		protected override IObjectModelField CreateField(string name, ExchangeField field)
		{
			switch (name)
			{
				case ExchangeObjectNames.InfusionActionItem:
					return new ObjectObjectModelField<InfusionActionItem>(name, field, obj => new InfusionActionItem(obj), this);
				case ExchangeObjectNames.ViewData:
					return new ObjectObjectModelField<ViewData>(name, field, obj => new ViewData(obj), this);
				case ExchangeObjectNames.AdministrationNotes:
					return new CollectionObjectModelField<AdministrationNote>(name, field, obj => new AdministrationNote(obj), this);
				default:
					return base.CreateField(name, field);
			}
		}

		public bool IsApproved => base[ExchangeObjectNames.IsApproved].ValueAs<bool>();

		public bool IsDispensed => base[ExchangeObjectNames.IsDispensed].ValueAs<bool>();

		public bool? IsAdministered => this[ExchangeObjectNames.IsAdministered].ValueAs<bool?>();

		public InfusionActionItem InfusionActionItem => this[ExchangeObjectNames.InfusionActionItem].ValueAs<InfusionActionItem>();

		public string Title => base[ExchangeObjectNames.Title].ValueAs<string>();

		public ViewData ViewData
		{
			get => base[ExchangeObjectNames.ViewData].ValueAs<ViewData>();
			set
			{
				base[ExchangeObjectNames.ViewData].Value = value;
				RaisePropertyChanged(nameof(ViewData));
			}
		}

		private IEnumerable<AdministrationNote> _administrationNotes;
		/// <summary>
		/// Reads through AdministrationNotes, so the first call also fills the note cache.
		/// </summary>
		public bool HasAdministrationNotes => AdministrationNotes.Any();

		public IEnumerable<AdministrationNote> AdministrationNotes
		{
			get
			{
				// The notes are read from the field once and cached. Later reads return the cache,
				// even after the field changes.
				if (_administrationNotes == null)
				{
					_administrationNotes = base[ExchangeObjectNames.AdministrationNotes].ValueAs<IEnumerable<AdministrationNote>>();
				}
				return _administrationNotes;
			}
			// Replaces only the cached list, not the underlying field. Both notifications are
			// raised because HasAdministrationNotes depends on this list.
			set
			{
				_administrationNotes = value;
				RaisePropertyChanged(nameof(AdministrationNotes));
				RaisePropertyChanged(nameof(HasAdministrationNotes));
			}
		}

		public IEnumerable<ObjectModel> PrescriptionNotifications => base[ExchangeObjectNames.PrescriptionNotifications].ValueAs<IEnumerable<ObjectModel>>();
	}
}
