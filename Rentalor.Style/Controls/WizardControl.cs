using System.Windows.Forms;

namespace Rentalor.Style.Controls
{
    /// <summary>
    /// A TabControl whose pages are walked one after another, as the steps of a wizard.
    /// </summary>
    public class WizardControl : TabControl
    {
        /// <summary>
        /// True while NextPage moves the page.
        /// </summary>
        private bool movingToNextPage;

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
                this.movingToNextPage = true;
                this.SelectedIndex++;
                this.movingToNextPage = false;
            }
        }

        /// <summary>
        /// Only NextPage moves the wizard; a tab click or a key leaves the page as it is.
        /// </summary>
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            e.Cancel = !this.movingToNextPage;
            base.OnSelecting(e);
        }
    }
}
