/*
 * Confirmation dialog that sets up its designer-built controls on construction.
 */
using System.Windows.Forms;

namespace Rentalor.UI.Settings {
    public partial class StartDeviceSetupDialog : Form {
        public StartDeviceSetupDialog() {
            InitializeComponent();
        }
    }
}
