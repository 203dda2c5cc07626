using System.Linq;
using System.Windows.Input;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;

using Xamarin.Forms;

using Entry = ZenreNor.Mobile.Core.XF.Presentation.Controls.Entry;

namespace ZenreNor.Mobile.Core.XF.Presentation.Behaviors
{
	/// <summary>
	///     Behavior that is attached to an <see cref="ZenreNor.Mobile.Core.XF.Presentation.Controls.Entry" /> that adds a command
	///     when an <see cref="ZenreNor.Mobile.Core.XF.Presentation.Controls.Entry" />'s complete button is pressed.
	/// </summary>
	public class CompletedEventBehavior : Behavior<Entry>
	{
		/// <summary>
		/// Store Command with the <see cref="Entry"/> to which this behavior is attached.
		/// </summary>
		public static readonly BindableProperty AttachedCommandProperty =
			BindableProperty.CreateAttached(
				nameof(GetAttachedCommand),
				typeof(ICommand),
				typeof(CompletedEventBehavior),
				default(ICommand),
				BindingMode.OneWay,
				null,
				OnAttachedCommandPropertyChanged);

		/// <summary>
		///     <see cref="BindableProperty" /> for the command.
		/// </summary>
		public static readonly BindableProperty CommandProperty = BindableProperty.Create(
		                                                                                  nameof(Command),
		                                                                                  typeof(ICommand),
		                                                                                  typeof(CompletedEventBehavior),
		                                                                                  default(ICommand),
		                                                                                  BindingMode.OneWay);

		/// <summary>
		/// Passes a changed attached command on to the behavior attached to the entry.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		private static void OnAttachedCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			// Only this namespace's Entry is handled; on any other object the attached command is
			// stored but never forwarded.
			if (bindable is Entry entryView)
			{
				// The lookup runs only when the attached value changes, so a
				// CompletedEventBehavior added to Behaviors afterwards never receives the command.
				// Only the first such behavior gets it.
				CompletedEventBehavior behavior = entryView.Behaviors.OfType<CompletedEventBehavior>().FirstOrDefault();

				if (behavior != null)
				{
					// A value that is not an ICommand clears the behavior's command to null.
					behavior.Command = newValue as ICommand;
				}
			}
		}

		/// <summary>
		///     Get attached command from this <see cref="BindableProperty" />.
		/// </summary>
		/// <param name="obj">The object that executes the command.</param>
		/// <returns>The command.</returns>
		public static ICommand GetAttachedCommand(BindableObject obj)
		{
			return obj.GetValue(AttachedCommandProperty) as ICommand;
		}

		/// <summary>
		///     Call to set the command.
		/// </summary>
		/// <param name="obj">The object that executes the command.</param>
		/// <param name="value">The command.</param>
		public static void SetAttachedCommand(BindableObject obj, ICommand value)
		{
			obj.SetValue(AttachedCommandProperty, value);
		}

		/// <summary>
		///     The command
		/// </summary>
		public ICommand Command
		{
			get => (ICommand) GetValue(CommandProperty);
			set => SetValue(CommandProperty, value);
		}

		/// <summary>
		///     <inheritdoc cref="Behavior{T}" />
		/// </summary>
		protected override void OnAttachedTo(Entry entry)
		{
			// Each attach adds one handler and the matching detach removes it, so the two must
			// stay paired to avoid duplicate executions.
			entry.Completed += OnEntryCompleted;
			base.OnAttachedTo(entry);
		}

		/// <summary>
		///     <inheritdoc cref="Behavior{T}" />
		/// </summary>
		protected override void OnDetachingFrom(Entry entry)
		{
			entry.Completed -= OnEntryCompleted;
			base.OnDetachingFrom(entry);
		}

		/// <summary>
		///     Called when entry is completed. Executes the command.
		/// </summary>
		/// <param name="sender">The UI Element where this event happened</param>
		/// <param name="args">contains information about this event</param>
		private void OnEntryCompleted(object sender, System.EventArgs args)
		{
			// The command is checked and run with a null parameter, so it never receives the
			// entry's text.
			if (Command != null && Command.CanExecute(null))
			{
				Command.Execute(null);
			}
		}
	}
}
