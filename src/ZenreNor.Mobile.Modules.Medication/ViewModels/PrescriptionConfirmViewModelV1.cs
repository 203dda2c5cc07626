/*
 * Confirms a prescription in edit mode, returning true on commit and false on discard. Commit is
 * blocked while the dispatch call is available and any warning has invalid dispatch text, or when
 * the data source carries a disabled prescribe exchange command. After base initialization sets
 * the availability flag, each warning that requires dispatch text is marked with the
 * required-dispatch error up front.
 */
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
	class PrescriptionConfirmViewModelV1 : PrescriptionBaseViewModelV1
	{
		private IPrescriptionModel _prescription; //Have to set this in the constructor cause the Prescription may be null during creation of the viewmodel

		public PrescriptionConfirmViewModelV1(IPatientInfo patient, IPrescriptionModel prescription)
			: base(patient, prescription)
		{
			Mode = ViewModelMode.Edit;

			this._prescription = prescription;
		}

		public override bool CanCommit()
		{
			if (IsDispatchAvailable)
			{
				if (_prescription.Warnings.All(warning => warning.IsDispatchTextValid) == false)
				{
					return false;
				}
			}

			// When the lookup yields no ExchangeCommand, this check does not block commit.
			if (((ExchangeObject) _prescription.DataSource).ExchangeCommands.ValueOrDefault("commands.prescription.prescribe") is ExchangeCommand command && !command.IsEnabled)
			{
				return false;
			}

			return true;
		}

		protected override async Task InitializeDataAsync()
		{
			await base.InitializeDataAsync();

			// This runs after base initialization, so IsDispatchAvailable is already set here.
			if (IsDispatchAvailable)
			{
				foreach (var warning in _prescription.Warnings)
				{
					if (warning.DispatchRequired)
					{
						warning.ErrorMessage = Resources.Strings.Warning_Dispatch_Required;
					}
				}
			}
		}

		protected override object DetermineCommitResult()
		{
			return true;
		}

		protected override object DetermineDiscardResult()
		{
			return false;
		}
	}
}
