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
