/*
 * Describes a published view: its field references, commands and parameter bindings, plus its
 * version, type and id. The three collections are created on first read. The scalar setters call
 * EnsureUnlocked before changing anything. When the definition is sealed, SealInternal seals each
 * collection as well, so the whole graph becomes read-only together.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public class PublicViewDefinition : NamedAttributedObject<ExchangeAttribute>
    {
        SealableNamedCollection<ViewFieldRef> _fields;
        SealableNamedCollection<ViewCommand> _commands;
        SealableNamedCollection<ViewParameterBinding> _parameterBindings;

        ViewVersion _viewVersion;
        ViewType _viewType;
        Guid _id;

        /// <summary>
        /// Parameterless constructor for the serializer; it leaves _viewVersion null, which the
        /// public constructor would reject.
        /// </summary>
        private PublicViewDefinition()
        {
        }

        /// <summary>
        /// Requires a non-null version, while type and id keep their default values until they are
        /// set.
        /// </summary>
        public PublicViewDefinition(ViewVersion viewVersion)
        {
            if (viewVersion == null)
                throw new ArgumentNullException(nameof(viewVersion));

            _viewVersion = viewVersion;
        }

        [DataMember]
        public SealableNamedCollection<ViewCommand> Commands
        {
            get
            {
                if (_commands == null)
                    _commands = new SealableNamedCollection<ViewCommand>();
                return _commands;
            }
            private set
            {
                _commands = value;
            }
        }

        [DataMember]
        public SealableNamedCollection<ViewFieldRef> Fields
        {
            get
            {
                // Fields is the only collection here that is built with the true argument;
                // Commands and ParameterBindings use the parameterless constructor.
                if (_fields == null)
                    _fields = new SealableNamedCollection<ViewFieldRef>(true);
                return _fields;
            }
            private set
            {
                _fields = value;
            }
        }

        [DataMember]
        public SealableNamedCollection<ViewParameterBinding> ParameterBindings
        {
            get
            {
                if (_parameterBindings == null)
                    _parameterBindings = new SealableNamedCollection<ViewParameterBinding>();
                return _parameterBindings;
            }
            private set
            {
                _parameterBindings = value;
            }
        }

        [DataMember]
        public ViewVersion ViewVersion
        {
            get { return _viewVersion; }
            set
            {
                EnsureUnlocked();
                _viewVersion = value;
            }
        }

        [DataMember]
        public ViewType ViewType
        {
            get { return _viewType; }
            set
            {
                EnsureUnlocked();
                _viewType = value;
            }
        }

        [DataMember]
        public Guid Id
        {
            get { return _id; }
            set
            {
                EnsureUnlocked();
                _id = value;
            }
        }

        /// <summary>
        /// Reading Fields, Commands and ParameterBindings here creates any collection that is still
        /// null before sealing it. A sealed definition therefore always has all three, empty if
        /// nothing was added.
        /// </summary>
        protected override void SealInternal()
        {
            base.SealInternal();
            Fields.Seal();
            Commands.Seal();
            ParameterBindings.Seal();
        }
    }
}
