/*
 * Describes a command that a view offers: its name, its scope and several display strings held as
 * LiveValue<string>. Every setter calls EnsureUnlocked before assigning. Each LiveValue getter
 * returns LiveValueHelper.EmptyStringLiveValue when nothing was set, so readers never get null
 * from those properties.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;
using DebuggerDisplay = System.Diagnostics.DebuggerDisplayAttribute;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    [DebuggerDisplay("ViewCommand: {_name}")]
    public sealed class ViewCommand : NamedAttributedObject<ExchangeAttribute>, INamedItem
    {
        string _name;
        CommandScope _scope;
        LiveValue<string> _caption;
        LiveValue<string> _displayTemplate;
        LiveValue<string> _imageUrl;
        LiveValue<string> _disabledImageUrl;
        LiveValue<string> _confirmationMessage;

        /// <summary>
        /// Public and parameterless: callers build a command by setting its properties before it is
        /// sealed.
        /// </summary>
        public ViewCommand() { }

        [DataMember]
        public string Name
        {
            get { return _name; }
            set
            {
                EnsureUnlocked();
                _name = value;
            }
        }

        [DataMember]
        public CommandScope Scope
        {
            // Until it is set, Scope is default(CommandScope).
            get { return _scope; }
            set
            {
                EnsureUnlocked();
                _scope = value;
            }
        }

        [DataMember]
        public LiveValue<string> Caption
        {
            // The fallback applies only on read. The field stays null, so the serializer writes
            // null for an unset caption while readers get the shared empty value; the four
            // LiveValue properties below behave the same way.
            get { return _caption ?? LiveValueHelper.EmptyStringLiveValue; }
            set
            {
                EnsureUnlocked();
                _caption = value;
            }
        }

        [DataMember]
        public LiveValue<string> DisplayTemplate
        {
            get { return _displayTemplate ?? LiveValueHelper.EmptyStringLiveValue; }
            set
            {
                EnsureUnlocked();
                _displayTemplate = value;
            }
        }

        [DataMember]
        public LiveValue<string> ImageUrl
        {
            get { return _imageUrl ?? LiveValueHelper.EmptyStringLiveValue; }
            set
            {
                EnsureUnlocked();
                _imageUrl = value;
            }
        }

        [DataMember]
        public LiveValue<string> DisabledImageUrl
        {
            get { return _disabledImageUrl ?? LiveValueHelper.EmptyStringLiveValue; }
            set
            {
                EnsureUnlocked();
                _disabledImageUrl = value;
            }
        }

        [DataMember]
        public LiveValue<string> ConfirmationMessage
        {
            get { return _confirmationMessage ?? LiveValueHelper.EmptyStringLiveValue; }
            set
            {
                EnsureUnlocked();
                _confirmationMessage = value;
            }
        }
    }
}
