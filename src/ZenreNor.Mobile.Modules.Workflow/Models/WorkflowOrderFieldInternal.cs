/*
 * Declares the asynchronous callback signature for field value changes, which receives the field
 * together with its old and new values.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Core.Logging;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    internal delegate Task ValueChanged(IWorkflowOrderField field, object oldValue, object newValue);
}
