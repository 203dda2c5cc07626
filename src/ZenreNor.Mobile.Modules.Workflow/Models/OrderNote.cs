/*
 * Wraps an order note's text, raising a change notification on every assignment. Validation
 * rejects a null or empty Text with a message from the "Workflow" resources, and only otherwise
 * defers to the base validation.
 */
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    internal class OrderNote : CustomObjectModel<OrderNoteResultModel>, IOrderNote
    {
        public OrderNote(OrderNoteResultModel dataSource)
            : base(dataSource)
        {
        }

        public override HiXObjectReference ObjectId => default;

        protected override async Task<ValidationResult> ValidateAsync()
        {
            // Whitespace-only text passes this check.
            if (string.IsNullOrEmpty(Text))
            {
                return ValidationResult.CreateError(ResourceService.GetResource("Workflow", "EmptyTextNotAllowedValidation"));
            }

            return await base.ValidateAsync();
        }

        public string Text
        {
            get { return DataSource.Text; }
            set
            {
                DataSource.Text = value;
                RaisePropertyChanged();
            }
        }
    }
}
