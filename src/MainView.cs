/*
 * Hosts one docked MasterCtrl, exposes it to callers, and calls its SendOnClosed when the form
 * begins closing.
 */
using System.ServiceModel;
using System.Windows.Forms;

namespace beldeVan {
    public partial class MainView : Form {
        public MainView() {
            InitializeComponent();
        }

        public MasterCtrl MasterCtrl {
            get { return masterCtrl; }
        }

        /// <summary>
        /// Runs before the close completes and ignores e.Cancel.
        /// </summary>
        private void MainView_FormClosing(object sender, FormClosingEventArgs e) {
            masterCtrl.SendOnClosed();
        }
    }
}
