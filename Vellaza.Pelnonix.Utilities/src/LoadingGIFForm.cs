using System.Windows.Forms;

namespace Vellaza.Pelnonix.Utilities
{
    /// <summary>
    /// The "please wait" window that FetchData_LoadingUtil shows while data loads: a label and a
    /// running progress bar.
    /// </summary>
    public class LoadingGIFForm : Form
    {
        private Label label1;
        private ProgressBar progressBar1;

        public LoadingGIFForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised when the user presses Escape to cancel the work the window waits for; the window closes.
        /// </summary>
        public event System.EventHandler CancellationRequested;

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                CancellationRequested?.Invoke(this, System.EventArgs.Empty);
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label { Text = "Loading, please wait...", Dock = DockStyle.Top, Height = 30, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            this.progressBar1 = new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 15 };

            this.ClientSize = new System.Drawing.Size(220, 50);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "LoadingGIFForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
        }
    }
}
