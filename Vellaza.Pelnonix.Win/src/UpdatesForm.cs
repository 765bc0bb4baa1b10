/*
 * Shows the running version and whether a ClickOnce update is available, and stores the state of
 * its "Do not show this again" box in user settings on close. On load it shows "Checking for
 * updates...", awaits SystemUpdateChecker off the UI thread, then replaces the text with the
 * result. IsShowDialog reads the stored setting back so a caller can decide whether to show the
 * form.
 */
using System;
using System.Deployment.Application;
using System.Drawing;
using System.Windows.Forms;
using Vellaza.Pelnonix.Win.Properties;

namespace Vellaza.Pelnonix.Win
{
    /// <summary>
    /// The system-update notice shown after sign-in, until "Do not show this again" is ticked.
    /// </summary>
    public class UpdatesForm : Form
    {
        private Label lblTitle;
        private Label lblMessage;
        private CheckBox DontShowcheckBox;
        private Button btnClose;

        /// <summary>
        /// Returns the setting that btnClose_Click writes from the checkbox, as last saved.
        /// </summary>
        public bool IsShowDialog
        {
            get { return Settings.Default.isShowDialog; }
        }

        public UpdatesForm()
        {
            lblTitle = new Label { Text = "System Update", Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold), Location = new Point(15, 12), Size = new Size(380, 24) };
            lblMessage = new Label { Location = new Point(15, 45), Size = new Size(380, 60) };
            DontShowcheckBox = new CheckBox { Text = "Do not show this again", Location = new Point(15, 115), Size = new Size(220, 22) };
            btnClose = new Button { Text = "Close", Location = new Point(320, 112), Size = new Size(75, 26) };
            btnClose.Click += btnClose_Click;

            Controls.AddRange(new Control[] { lblTitle, lblMessage, DontShowcheckBox, btnClose });
            // Enter and Escape both run btnClose_Click, so the checkbox state is saved whichever
            // key closes the form.
            AcceptButton = btnClose;
            CancelButton = btnClose;
            ClientSize = new Size(410, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "System Update";
            Load += UpdatesForm_Load;
        }

        private async void UpdatesForm_Load(object sender, EventArgs e)
        {
            string version = ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString() : Environment.GetEnvironmentVariable("ClickOnce_CurrentVersion") ?? "0.0.0.0";
            lblMessage.Text = "Published Version: " + version + Environment.NewLine + "Checking for updates...";
            // The await keeps the form responsive while CheckForUpdate runs on a thread-pool
            // thread, and the label update resumes on the UI thread. Outside a network deployment
            // the check returns false, so the message reads up to date.
            bool isUpdateAvailable = await SystemUpdateChecker.IsUpdateAvailableAsync(version);
            lblMessage.Text = "Published Version: " + version + Environment.NewLine + (isUpdateAvailable
                ? "An update is available. Use Tools > System Update to install it."
                : "Your application is up to date.");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Save persists the setting, so the choice holds across runs of the program.
            Settings.Default.isShowDialog = DontShowcheckBox.Checked;
            Settings.Default.Save();
            Close();
        }
    }
}
