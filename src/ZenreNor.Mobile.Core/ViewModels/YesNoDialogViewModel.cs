using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.ViewModels
{
	internal sealed class YesNoDialogViewModel : ViewModel
	{
		private string _question;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="question">The question asked to the user</param>
		public YesNoDialogViewModel(string question)
		{
			// The question can be asked even when no user is signed in.
			IsUserAuthenticationRequired = false;
			Question = question;
		}

		/// <summary>
		/// The question asked to the user
		/// </summary>
		public string Question
		{
			get
			{
				return _question;
			}
			private set
			{
				_question = value;
				RaisePropertyChanged("Question");
			}
		}

		/// <summary>
		/// Virtual method Which determines the result when the dialog is committed.
		/// </summary>
		/// <returns>The result of executing this view</returns>
		protected override object DetermineCommitResult()
		{
			// Committing always means Yes, and discarding always means No.
			return DialogResult.Yes;
		}

		/// <summary>
		/// Virtual method Which determines the result when the dialog is discarded.
		/// </summary>
		/// <returns>The result of executing this view</returns>
		protected override object DetermineDiscardResult()
		{
			return DialogResult.No;
		}
	}
}
