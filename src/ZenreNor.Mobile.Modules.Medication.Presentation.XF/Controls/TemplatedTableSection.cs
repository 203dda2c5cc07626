/*
 * A table section of cells that adds nothing to its base type.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls
{
    internal class TemplatedTableSection : TableSectionBase<Cell>
    {
        public TemplatedTableSection()
        {

        }
    }
}
