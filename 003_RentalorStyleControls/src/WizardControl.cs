using System.Windows.Forms;

namespace Rentalor.Style.Controls
{
    /// <summary>
    /// A TabControl whose pages are walked one after another, as the steps of a wizard.
    /// </summary>
    public class WizardControl : TabControl
    {
        /// <summary>
        /// The form that hosts the wizard, as the designer sets it.
        /// </summary>
        public Form ParentForm { get; set; }

        /// <summary>
        /// Moves to the next page. On the last page it stays there.
        /// </summary>
        public void NextPage()
        {
            if (this.SelectedIndex < this.TabCount - 1)
            {
                this.SelectedIndex++;
            }
        }
    }
}
