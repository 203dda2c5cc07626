using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Behaviors
{
    /// <summary>
    /// Executes <see cref="Command"/> when the event named <see cref="EventName"/> of the attached
    /// element is raised, with <see cref="CommandParameter"/> (or, without one, the event's
    /// arguments) as parameter.
    /// </summary>
    public class EventToCommandBehavior : BehaviorBase<Element>
    {
        /// <summary>
        /// The backing store for <see cref="EventName"/>; a changed name moves the handler to the new event.
        /// </summary>
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), null,
                propertyChanged: (b, o, n) => ((EventToCommandBehavior)b).OnEventNameChanged((string)o, (string)n));

        /// <summary>
        /// The backing store for <see cref="Command"/>.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        /// <summary>
        /// The backing store for <see cref="CommandParameter"/>.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

        private Delegate _eventHandler;

        /// <summary>
        /// Gets or sets the name of the event of the attached element that executes the command.
        /// </summary>
        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        /// <summary>
        /// Gets or sets the command executed when the event is raised.
        /// </summary>
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// Gets or sets the parameter passed to the command.
        /// </summary>
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// Attaches to the element and subscribes to its event.
        /// </summary>
        protected override void OnAttachedTo(Element bindable)
        {
            base.OnAttachedTo(bindable);
            RegisterEvent(EventName);
        }

        /// <summary>
        /// Unsubscribes from the event and detaches from the element.
        /// </summary>
        protected override void OnDetachingFrom(Element bindable)
        {
            DeregisterEvent(EventName);
            base.OnDetachingFrom(bindable);
        }

        private void OnEventNameChanged(string oldName, string newName)
        {
            if (AssociatedObject == null)
            {
                return;
            }

            DeregisterEvent(oldName);
            RegisterEvent(newName);
        }

        private void RegisterEvent(string name)
        {
            if (string.IsNullOrWhiteSpace(name) || AssociatedObject == null)
            {
                return;
            }

            EventInfo eventInfo = AssociatedObject.GetType().GetRuntimeEvent(name);
            MethodInfo onEvent = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));
            _eventHandler = onEvent.CreateDelegate(eventInfo.EventHandlerType, this);
            eventInfo.AddEventHandler(AssociatedObject, _eventHandler);
        }

        private void DeregisterEvent(string name)
        {
            if (string.IsNullOrWhiteSpace(name) || _eventHandler == null || AssociatedObject == null)
            {
                return;
            }

            AssociatedObject.GetType().GetRuntimeEvent(name)?.RemoveEventHandler(AssociatedObject, _eventHandler);
            _eventHandler = null;
        }

        private void OnEvent(object sender, object eventArgs)
        {
            object parameter = CommandParameter ?? eventArgs;
            if (Command != null && Command.CanExecute(parameter))
            {
                Command.Execute(parameter);
            }
        }
    }
}
