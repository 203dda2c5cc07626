using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Enums;
using ZenreNor.Mobile.Modules.Admittance.Messages;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.Admittance.Classes
{
    /// <summary>
    /// Is the base for bed occupation.
    /// </summary>
    public abstract class BedOccupationBase : ObjectModel
    {
        private IMessagingService MessagingService { get; } = ServiceLocator.Default.GetService<IMessagingService>();
        private MyBedState? _myBedState;

        /// <summary>
        /// Gets a value indicating whether the bed has my bed commands.
        /// </summary>
        public abstract bool HasMyBedCommands { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BedOccupationBase"/> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        public BedOccupationBase(ExchangeObject dataSource)
            : base(dataSource)
        {
            // No state is passed on this path, so the command choice reads MyBedState through
            // DetermineMyBedState.
            // HasMyBedCommands is abstract and is read here before any derived constructor body
            // has run.
            CreateActions();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BedOccupationBase"/> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="state">The my bed state.</param>
        public BedOccupationBase(ExchangeObject dataSource, MyBedState? state) : base(dataSource)
        {
            _myBedState = state;
            CreateActions();
        }

        /// <summary>
        /// Gets the <see cref="Enums.MyBedState"/>.
        /// </summary>
        public MyBedState MyBedState
        {
            get
            {
                if (_myBedState == null)
                {
                    // Computed once and cached; later changes to the underlying value are not seen
                    // by this getter.
                    _myBedState = DetermineMyBedState();
                }

                return _myBedState.Value;
            }
        }

        /// <summary>
        /// Determines the state of the bed.
        /// </summary>
        /// <returns>The bed state.</returns>
        private MyBedState DetermineMyBedState()
        {
            // Throws if the value is null or not a bool; the data source must always provide this
            // field.
            if ((bool)this["IsInMyLocationsForRequestedNurse"].Value)
            {
                return MyBedState.IsMyBed;
            }

            return MyBedState.None;
        }

        /// <summary>
        /// Gets a value indicating whether to show the 'Add to my beds' command.
        /// </summary>
        public bool ShowAddToMyBedsCommand => AddToMyBedsCommand != null;

        /// <summary>
        /// Gets a value indicating whether to show the 'Remove from my beds' command.
        /// </summary>
        public bool ShowRemoveFromMyBedsCommand => RemoveFromMyBedsCommand != null;

        /// <summary>
        /// Gets the 'Add to my beds' command.
        /// </summary>
        public ICommand AddToMyBedsCommand { get; private set; }

        /// <summary>
        /// Gets the 'Remove from my beds' command.
        /// </summary>
        public ICommand RemoveFromMyBedsCommand { get; private set; }

        /// <summary>
        /// Creates the actions.
        /// </summary>
        private void CreateActions()
        {
            // Both commands stay null when this is false, so ShowAddToMyBedsCommand and
            // ShowRemoveFromMyBedsCommand are then both false.
            if (!HasMyBedCommands)
                return;

            // Exactly one of the two commands is created, fixed for the lifetime of this object; a
            // new instance is needed after the bed state changes.
            if (MyBedState.HasFlag(MyBedState.IsMyBed))
            {
                RemoveFromMyBedsCommand = new Command(_ => RemoveFromMyBeds());
            }
            else
            {
                AddToMyBedsCommand = new Command(_ => AddToMyBeds());
            }
        }

        /// <summary>
        /// Removes a bed to the 'My beds' list of the requested nurse.
        /// </summary>
        private void RemoveFromMyBeds()
        {
            // The bed itself is sent as the message sender, so receivers can tell which bed the
            // action is for.
            MessagingService.Send(new MyBedsActionMessage { Action = MyBedsAction.Remove }, this);
        }

        /// <summary>
        /// Adds a bed to the 'My beds' list of the requested nurse.
        /// </summary>
        private void AddToMyBeds()
        {
            MessagingService.Send(new MyBedsActionMessage { Action = MyBedsAction.Add }, this);
        }
    }
}
