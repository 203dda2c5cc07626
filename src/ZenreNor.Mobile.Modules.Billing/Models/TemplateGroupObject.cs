using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Billing.Models
{
    /// <summary>Implements the ITemplateGroup interface</summary>
    /// <seealso cref="ObjectModel" />
    /// <seealso cref="ITemplateGroup" />
    public class TemplateGroupObject : ObjectModel, ITemplateGroup
    {
        private const int MaxDescriptionSize = 20;

        /// <summary>Gets or sets the template source code</summary>
        /// <value>The template source code</value>
        private string _templateSourceCode;

        /// <summary>Gets or sets the template group code</summary>
        /// <value>The template group code</value>
        private string _templateGroupCode;

        /// <summary>Gets or sets the template code</summary>
        /// <value>The template code</value>
        private string _templateCode;

        /// <summary>Gets or sets the template items</summary>
        /// <value>The template items</value>
        private List<ITemplateItem> _templateItems;

        /// <summary>Gets or sets the value that indicates wheter the item is selected</summary>
        /// <value>The value that indicates wheter the item is selected</value>
        private bool _selected;

        /// <summary>Gets or sets the template group display value</summary>
        /// <value>The template group display value</value>
        private string _templateGroupDisplayValue;

        /// <summary>Initializes a new instance of the <see cref="TemplateGroupObject"/> class from a server record.</summary>
        /// <param name="dataSource">The template group record.</param>
        public TemplateGroupObject(ExchangeObject dataSource) : base(dataSource)
        {
            _templateCode = this["Sjablooncode"].Value as string;
            _templateGroupCode = this["Sjabloongroep"].Value as string;
            _templateSourceCode = this["BronCode"].Value as string;
            _templateGroupDisplayValue = _templateGroupCode != null && _templateGroupCode.Length > MaxDescriptionSize
                ? _templateGroupCode.Substring(0, MaxDescriptionSize)
                : _templateGroupCode;
        }

        /// <summary> Gets the object id for the <see cref="TemplateGroupObject"/>.</summary>
        public override HiXObjectReference ObjectId => new HiXObjectReference("AMBULANT_VERRSJGR", new[] { _templateCode, _templateGroupCode });

        /// <summary>Gets or sets the template source code</summary>
        /// <value>The template source code</value>
        public string TemplateSourceCode
        {
            get { return _templateSourceCode; }
            set
            {
                // The source code is not part of ObjectId, so groups that differ only by source
                // code share the same object reference.
                _templateSourceCode = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>Gets or sets the template group code</summary>
        /// <value>The template group code</value>
        public string TemplateGroupCode
        {
            get { return _templateGroupCode; }
            set
            {
                // ObjectId is rebuilt from this code and the template code on every read, so
                // changing either changes the group's identity.
                _templateGroupCode = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>Gets or sets the template code</summary>
        /// <value>The template code</value>
        public string TemplateCode
        {
            get { return _templateCode; }
            set
            {
                // Comes first in the ObjectId reference, ahead of the group code. Swapping their
                // order would address a different object.
                _templateCode = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>Gets or sets the template items</summary>
        /// <value>The template items</value>
        public List<ITemplateItem> TemplateItems
        {
            get { return _templateItems; }
            set
            {
                // Notification fires only when the list reference is replaced. Adding or removing
                // items on the existing list raises nothing, and null is accepted.
                _templateItems = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>Gets or sets the value that indicates wheter the item is selected</summary>
        /// <value>The value that indicates wheter the item is selected</value>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>Gets or sets the template group display value</summary>
        /// <value>The template group display value</value>
        public string TemplateGroupDisplayValue
        {
            get { return _templateGroupDisplayValue; }
            set
            {
                _templateGroupDisplayValue = value;
                RaisePropertyChanged();
            }
        }
    }
}
