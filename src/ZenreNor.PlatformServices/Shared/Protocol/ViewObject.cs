/*
 * Holds a complete view definition as a sealable data-contract object: version, type, id, fields,
 * expressions, commands, parameter bindings, sort options, layouts, references and domain.
 * Collection properties are created lazily on first read, so they are never null for callers even
 * after deserialization skips them. Scalar setters call EnsureUnlocked. SealInternal seals every
 * child collection and the domain together with the object. ToPublicViewDefinition copies a subset
 * of this state into a PublicViewDefinition and carries the sealed state across.
 */
using System;
using ZenreNor.PlatformServices.Shared.Common;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    [DebuggerDisplay( "ViewObject: {_viewType} {_viewVersion}" )]
    public sealed class ViewObject : NamedAttributedObject<ExchangeAttribute> {
        /// <summary>
        /// Every collection field below starts null and is filled by its property getter on first
        /// access.
        /// </summary>
        SealableCollection<SortOption> _sortOptions;
        SealableNamedCollection<ViewFieldRef> _fields;
        SealableNamedCollection<ViewExpression> _expressions;
        SealableNamedCollection<ViewCommand> _commands;
        SealableNamedCollection<ViewParameterBinding> _parameterBindings;
        SealableNamedCollection<ViewReference> _viewReferences;
        ViewDomain _domain;
        SealableNamedCollection<ViewLayout> _viewLayouts;
        ViewVersion _viewVersion;
        ViewType _viewType;
        Guid _id;

        ViewObject() { }

        /// <summary>
        /// Only this constructor requires a version. The private parameterless one leaves
        /// _viewVersion null until deserialization sets it.
        /// </summary>
        public ViewObject( ViewVersion viewVersion ) {
            if( null == viewVersion )
                throw new ArgumentNullException( nameof( viewVersion ) );
            _viewVersion = viewVersion;
        }

        [DataMember]
        public SealableNamedCollection<ViewCommand> Commands {
            get {
                // Commands is built without sealOnEnumeration, as are ParameterBindings and
                // SortOptions. The other named collections pass true.
                if( null == _commands )
                    _commands = new SealableNamedCollection<ViewCommand>();
                return _commands;
            }

            private set => _commands = value;
        }
        [DataMember]
        public SealableNamedCollection<ViewFieldRef> Fields {
            get {
                if( null == _fields )
                    _fields = new SealableNamedCollection<ViewFieldRef>( sealOnEnumeration: true );
                return _fields;
            }
            private set => _fields = value;
        }

        [DataMember]
        public SealableNamedCollection<ViewLayout> ViewLayouts {
            get {
                if( null == _viewLayouts )
                    _viewLayouts = new SealableNamedCollection<ViewLayout>( sealOnEnumeration: true );
                return _viewLayouts;
            }
            private set => _viewLayouts = value;
        }

        [DataMember]
        public ViewDomain Domain {
            get {
                // Unlike the other collection members, Domain has a public setter; it calls
                // EnsureUnlocked, so it cannot be replaced after sealing.
                if( null == _domain )
                    _domain = new ViewDomain();
                return _domain;
            }
            set {
                EnsureUnlocked();
                _domain = value;
            }
        }

        [DataMember]
        public SealableCollection<SortOption> SortOptions {
            get {
                if( null == _sortOptions )
                    _sortOptions = new SealableCollection<SortOption>();
                return _sortOptions;
            }
            private set => _sortOptions = value;
        }
        [DataMember]
        public SealableNamedCollection<ViewExpression> Expressions {
            get {
                if( null == _expressions )
                    _expressions = new SealableNamedCollection<ViewExpression>( sealOnEnumeration: true );
                return _expressions;
            }
            private set => _expressions = value;
        }

        [DataMember]
        public SealableNamedCollection<ViewParameterBinding> ParameterBindings {
            get {
                if( null == _parameterBindings )
                    _parameterBindings = new SealableNamedCollection<ViewParameterBinding>();
                return _parameterBindings;
            }
            private set => _parameterBindings = value;
        }

        [DataMember]
        public ViewVersion ViewVersion {
            get => _viewVersion;
            // The setter does not repeat the constructor's null check, so a null version can be
            // assigned before sealing.
            set {
                EnsureUnlocked();
                _viewVersion = value;
            }
        }

        [DataMember]
        public ViewType ViewType {
            get => _viewType;
            set {
                EnsureUnlocked();
                _viewType = value;
            }
        }

        [DataMember]
        public SealableNamedCollection<ViewReference> ViewReferences {
            get {
                if( null == _viewReferences )
                    _viewReferences = new SealableNamedCollection<ViewReference>( sealOnEnumeration: true );
                return _viewReferences;
            }
            private set => _viewReferences = value;
        }

        [DataMember]
        public Guid Id {
            get => _id;
            // Id defaults to Guid.Empty unless it is set or deserialized.
            set {
                EnsureUnlocked();
                _id = value;
            }
        }

        #region SealableObject overrides

        /// <summary>
        /// Sealing goes through the property getters rather than the fields, so a collection that
        /// was never touched is created empty and then sealed instead of being skipped as null.
        /// </summary>
        protected override void SealInternal() {
            base.SealInternal();

            Fields.Seal();
            Expressions.Seal();
            Commands.Seal();
            ParameterBindings.Seal();
            ViewLayouts.Seal();
            SortOptions.Seal();
            ViewReferences.Seal();

            // Domain is sealed after the collections. Its getter likewise creates an empty
            // ViewDomain if none exists.
            Domain.Seal();
        }

        #endregion


        /// <summary>
        /// Copies the version, Id, attributes, fields, commands and parameter bindings into a new
        /// PublicViewDefinition. Expressions, layouts, sort options, references, domain and view
        /// type are not copied. The source fields are read directly, so untouched collections are
        /// not created just to be copied empty.
        /// </summary>
        public PublicViewDefinition ToPublicViewDefinition() {
            // Create definition
            var def = new PublicViewDefinition( _viewVersion );
            def.Id = _id;

            // Copy attributes
            foreach( var attr in Attributes )
                def.Attributes.Add( attr );
            if( null != _fields )
                def.Fields.AddRange( _fields );
            if( null != _commands )
                def.Commands.AddRange( _commands );
            if( null != _parameterBindings )
                def.ParameterBindings.AddRange( _parameterBindings );
            // Sealing happens only after all copies. The definition is sealed only when this
            // object already is.
            if( IsSealed )
                def.Seal();

            // Done
            return def;
        }
    }
}
