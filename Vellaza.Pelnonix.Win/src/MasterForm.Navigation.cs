/*
 * Runs the main MDI window's navigation and shell features. These include opening modules from the
 * explorer bar, menu strip, tree and search box, the status-bar timers, the profile popup,
 * sign-out, database backup, the update check and desktop notifications. Most module openings pass
 * through ViewModule. It looks the key up in the plugin registry, checks the select flag on the
 * first access row for the session user, initializes the plugin, and then either shows its form as
 * an MDI child or selects an open form of the same type. The collapse-menu check item is the
 * single switch for the side menu panel. Notifications leave notificationQueue one at a time
 * through DisplayNextNotification and ShowNotificationAlert, paced by isNotificationShowing and
 * the notificationBell setting.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Procurement.SearchMaterials;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using UserAccess = Vellaza.Pelnonix.BusinessEntities.UserAccess;
using UserAccessCriteria = Vellaza.Pelnonix.BusinessEntities.UserAccessCriteria;
using UserAccessCollection = Vellaza.Pelnonix.BusinessEntities.UserAccessCollection;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.User;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Win.DashboardControls;
using Vellaza.Pelnonix.Win.Properties;
using Vellaza.Pelnonix.Win.Types;
using Infragistics.Win.UltraWinTree;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Media;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading.Tasks;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Vellaza.Pelnonix.Win
{
    public partial class MasterForm : Form
    {
        /// <summary>
        /// Asks for confirmation on every close of the main window; answering no cancels the close,
        /// so the form and its MDI children stay open.
        /// </summary>
        public void MasterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!MessageUtil.MessageQuestion("Are you sure you want to exit?"))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Creates a database backup at a path the user picks. The backup script is read as text
        /// from BackUp.sql beside the executable, and a second, fixed log path is passed next to
        /// the chosen file. Cancelling the dialog does nothing.
        /// </summary>
        void backUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Environment.GetFolderPath(
            Environment.SpecialFolder.Personal);

            // Set filter to only show the back up file type.
            sfd.Filter =
            "SQL Server Back Up File (*.bak)|*.bak";
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                string BackupFile = sfd.FileName;
                // The script location is built from the startup folder, so the file must ship next
                // to the executable or FileInfo.OpenText will throw.
                FileInfo backup = new FileInfo(Application.StartupPath + "/BackUp.sql");
                string backupSqlFile = backup.OpenText().ReadToEnd();
                // The arguments are the script text, the user's chosen .bak target and a log
                // backup path under the startup folder. The success message follows only if this
                // call returns without throwing.
                UserManager.BackUpDatabase(backupSqlFile,BackupFile, Application.StartupPath + "\\Log_db.bak");
                MessageUtil.Message("Database back up created.");
            }
        }

        /// <summary>
        /// Opens the plugin module registered under key as an MDI child of this window. An unknown
        /// key does nothing, with no message. Access is decided by the first row the access lookup
        /// returns for the session user and the plugin's module id. Initialize runs on every
        /// permitted call, even when an open form of that type is then only brought forward.
        /// </summary>
        public void ViewModule(string key)
        {
            AvailablePlugin availablePlugin = Global.Plugins.AvailablePlugins.Find(key);

            if (availablePlugin != null)
            {
                UserAccessCriteria criteria = new UserAccessCriteria();
                criteria.mUserId = SessionUtil.user_id;
                criteria.mModuleId = availablePlugin.Instance.mModuleId;

                var userAccessList = UserAccessManager.GetList(criteria);
                // Only mSelect, the view right, gates opening; insert, update and delete rights
                // are applied later through the toolbar permission methods.
                if (!userAccessList[0].mSelect)
                {
                    MessageUtil.ModuleAccessDenied();
                    return;
                }

                availablePlugin.Instance.Initialize();

                var newform = availablePlugin.Instance.mForm;

                // Existing forms are matched by runtime type, so a plugin form can have one open
                // instance at a time in this window.
                Form existingForm = IsFormAlreadyOpen(newform.GetType());
                if (existingForm == null)
                {
                    newform = availablePlugin.Instance.mForm;
                    newform.MdiParent = this;
                    newform.Show();
                }
                else
                {
                    existingForm.Select();
                }
            }


        }

        /// <summary>
        /// The explorer bar item's Key is the plugin key handed straight to ViewModule.
        /// </summary>
        private void ultraExplorerBar1_ItemClick(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
        {
            string key = e.Item.Key;
            ViewModule(key);
        }

        /// <summary>
        /// Colours the RAM status label by the counter's current reading, taken as bytes. Both
        /// thresholds are in megabytes and are scaled by 1024 * 1024 before the comparison.
        /// Example: a reading of 734003200 gives 700 MB, which is not below 524288000 but is below
        /// 1048576000, so the label reads "700 MB available" in yellow.
        /// </summary>
        private void timerGetRAMAvailability_Tick(object sender, EventArgs e)
        {
            // Get the current RAM available in bytes
            long currentRAMAvailable = Convert.ToInt64(ramCounter.NextValue());

            // Convert bytes to megabytes
            long currentRAMAvailableMB = currentRAMAvailable / (1024 * 1024);

            // Define thresholds (in MB)
            long lowThreshold = 500;  // Threshold below which RAM is considered low
            long mediumThreshold = 1000;  // Threshold for medium RAM availability

            // The comparison uses the raw byte value rather than the truncated MB value, so a
            // reading just under 500 MB still counts as low even though the integer division
            // rounds the shown figure down.
            if (currentRAMAvailable < lowThreshold * 1024 * 1024)
            {
                // Red if the available RAM is below low threshold
                statusRAM.Text = string.Format("RAM Status: {0} MB available", currentRAMAvailableMB);
                statusRAM.ForeColor = Color.Red;
            }
            else if (currentRAMAvailable < mediumThreshold * 1024 * 1024)
            {
                // Yellow if the available RAM is between low and medium thresholds
                statusRAM.Text = string.Format("RAM Status: {0} MB available", currentRAMAvailableMB);
                statusRAM.ForeColor = Color.Yellow;
            }
            else
            {
                // Green if the available RAM is above the medium threshold
                statusRAM.Text = string.Format("RAM Status: {0} MB available", currentRAMAvailableMB);
                statusRAM.ForeColor = Color.Green;
            }
        }

        /// <summary>
        /// Shows the full weekday and month names, the day without a leading zero, a four-digit
        /// year and a 12-hour time with AM/PM written right after the minutes.
        /// </summary>
        private void timerDateTime_Tick(object sender, EventArgs e)
        {
            lblDateTime.Text = DateTime.Now.ToString("dddd, MMMM d, yyyy 'at' h:mmtt");

        }

        /// <summary>
        /// Both branches maximize the window; the check state only decides whether the border and
        /// title bar are removed.
        /// </summary>
        void fullscreenModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fullscreenModeToolStripMenuItem.Checked == true)
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Reloads the session user's image from the database after the profile dialog raises
        /// ProfileUpdated. The same Image instance is assigned to all three picture boxes. If no
        /// image data comes back, the current pictures are kept.
        /// </summary>
        private void UserProfile_ProfileUpdated(object sender, EventArgs e)
        {
            byte[] imageData = CompanyProfileDB.GetUserProfileImageFromDatabase(SessionUtil.user_id);

            if (imageData != null)
            {

                pbProfile.Image = ImageFromByteArray(imageData);
                profilecirclePictureBox.Image = pbProfile.Image;
                profileThumbnailcirclePictureBox.Image = pbProfile.Image;

            }
        }

        /// <summary>
        /// Shows the row-count label for any count other than "0". For example, "25" gives a
        /// visible "25 rows", while "0" hides the label. A null or empty count leaves the label
        /// visible with empty text.
        /// </summary>
        private void UserDataRowsCount_rowsUpdated(object sender, EventArgs e)
        {
            DataRowsCounttoolStripStatusLabel.Visible = SessionUtil.mDatarowsCount != "0" ? true : false;
            DataRowsCounttoolStripStatusLabel.Text = string.IsNullOrEmpty(SessionUtil.mDatarowsCount) ? "" : SessionUtil.mDatarowsCount + " rows";
        }

        /// <summary>
        /// Follows the same lookup, access check and single-instance steps as ViewModule for the
        /// fixed key, but shows the form modally with no MDI parent.
        /// </summary>
        private void OpenExchangeRateFormDialog()
        {
            string key = "ExchangeRate";
            AvailablePlugin availablePlugin = Global.Plugins.AvailablePlugins.Find(key);

            if (availablePlugin != null)
            {
                UserAccessCriteria criteria = new UserAccessCriteria();
                criteria.mUserId = SessionUtil.user_id;
                criteria.mModuleId = availablePlugin.Instance.mModuleId;

                var UserAccesslist = UserAccessManager.GetList(criteria);
                if (!UserAccesslist[0].mSelect)
                {
                    MessageUtil.Message("You are not allowed to view this context/module.");
                    return;
                }

                availablePlugin.Instance.Initialize();

                var newform = availablePlugin.Instance.mForm;

                Form existingForm = IsFormAlreadyOpen(newform.GetType());
                if (existingForm == null)
                {
                    newform = availablePlugin.Instance.mForm;
                    // ShowDialog blocks until the dialog closes, so no other window of this
                    // application takes input meanwhile.
                    newform.ShowDialog();
                }
                else
                {
                    existingForm.Select();
                }
            }
        }

        /// <summary>
        /// Same modal pattern as the exchange-rate dialog, for the module registered under the key
        /// "Module".
        /// </summary>
        private void OpenModuleFormDialog()
        {
            string key = "Module";
            AvailablePlugin availablePlugin = Global.Plugins.AvailablePlugins.Find(key);

            if (availablePlugin != null)
            {
                UserAccessCriteria criteria = new UserAccessCriteria();
                criteria.mUserId = SessionUtil.user_id;
                criteria.mModuleId = availablePlugin.Instance.mModuleId;

                var UserAccesslist = UserAccessManager.GetList(criteria);
                if (!UserAccesslist[0].mSelect)
                {
                    MessageUtil.Message("You are not allowed to view this context/module.");
                    return;
                }

                availablePlugin.Instance.Initialize();

                var newform = availablePlugin.Instance.mForm;

                Form existingForm = IsFormAlreadyOpen(newform.GetType());
                if (existingForm == null)
                {
                    newform = availablePlugin.Instance.mForm;
                    newform.ShowDialog();
                }
                else
                {
                    existingForm.Select();
                }

            }
        }

        /// <summary>
        /// Same modal pattern again, for the plugin registered as "SearchMaterials". The tree's
        /// "SearchMaterials" node does not come here; it builds that form directly.
        /// </summary>
        private void OpenSearchMaterialFormDialog()
        {
            string key = "SearchMaterials";
            AvailablePlugin availablePlugin = Global.Plugins.AvailablePlugins.Find(key);

            if (availablePlugin != null)
            {
                UserAccessCriteria criteria = new UserAccessCriteria();
                criteria.mUserId = SessionUtil.user_id;
                criteria.mModuleId = availablePlugin.Instance.mModuleId;

                var UserAccesslist = UserAccessManager.GetList(criteria);
                if (!UserAccesslist[0].mSelect)
                {
                    MessageUtil.Message("You are not allowed to view this context/module.");
                    return;
                }

                availablePlugin.Instance.Initialize();

                var newform = availablePlugin.Instance.mForm;

                Form existingForm = IsFormAlreadyOpen(newform.GetType());
                if (existingForm == null)
                {
                    newform = availablePlugin.Instance.mForm;
                    newform.ShowDialog();
                }
                else
                {
                    existingForm.Select();
                }
            }
        }

        /// <summary>
        /// Opens the module named by the clicked menu item's Tag and then unchecks the collapse
        /// item, which hides the side menu panel. A null Tag makes ToString throw, and that
        /// exception, a failed cast or any exception from ViewModule all end in the same message.
        /// </summary>
        private void menuStrip_ItemClicked(object sender, EventArgs e)
        {
            try
            {
                string key = ((ToolStripMenuItem)sender).Tag.ToString();
                if (!string.IsNullOrEmpty(key))
                {
                    ViewModule(key);
                    collapseMenuToolStripMenuItem.Checked = false;
                }
            }
            catch
            {
                MessageUtil.Message("Not Available Module or Empty Tag");
            }
        }

        /// <summary>
        /// The side menu panel's visibility follows this check item. Every other place that shows
        /// or hides the menu does it by setting Checked, so this handler applies it.
        /// </summary>
        private void collapseMenuToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            panelMenu.Visible = collapseMenuToolStripMenuItem.Checked ? true : false;

        }

        private void MasterForm_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any child form counts, not only module forms. The result is written through the check
        /// item so that its CheckedChanged handler updates the panel.
        /// </summary>
        private void ChildForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on this window for its child forms. When the last child closes, the menu panel
            // is shown again. While any child is still open, the panel is collapsed.
            bool state = MdiChildren.Length == 0;
            collapseMenuToolStripMenuItem.Checked = state;

        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clicking the menu picture toggles the same check item, so the panel and the menu check
        /// mark stay in step.
        /// </summary>
        private void MenupictureBox_Click_1(object sender, EventArgs e)
        {
            collapseMenuToolStripMenuItem.Checked = !collapseMenuToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Empties the search box and sets isPlaceholderActive to false so later code treats the
        /// box as holding user input.
        /// </summary>
        private void ClearPlaceholder()
        {
            // Clear placeholder and set text color to black when focused
            if (SearchModuletextBox.Text != "")
            {
                SearchModuletextBox.Text = "";
            }
            if (SearchModuletextBox.ForeColor != Color.White)
            {
                SearchModuletextBox.ForeColor = Color.Black;
            }
            isPlaceholderActive = false;
        }

        /// <summary>
        /// Comparing against the literal "Search" means a user who typed exactly that word will not
        /// have the placeholder reapplied.
        /// </summary>
        private void RestorePlaceholder()
        {
            // Restore placeholder unless it is already shown
            if (SearchModuletextBox.Text != "Search")
            {
                SetPlaceholder();
            }
        }

        /// <summary>
        /// isPlaceholderActive is set to true together with the text, so the flag and the box
        /// content change as a pair.
        /// </summary>
        private void SetPlaceholder()
        {
            // Set the placeholder text and its color
            SearchModuletextBox.Text = "Search";
            SearchModuletextBox.ForeColor = Color.WhiteSmoke;
            isPlaceholderActive = true;
        }



        /// <summary>
        /// Checks for a newer version only when a connection string is configured; otherwise the
        /// click does nothing. The download runs on a thread-pool thread so the window keeps
        /// responding. Any exception is written to the console, with no dialog.
        /// </summary>
        private async void systemUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string connectionString = AppConfiguration.ConnectionString;
            if (!string.IsNullOrEmpty(connectionString))
            {
                try
                {
                    // myVersion may be null, in which case null is passed as the current version.
                    bool isUpdateAvailable = await SystemUpdateChecker.IsUpdateAvailableAsync(myVersion?.ToString());

                    if (isUpdateAvailable)
                    {
                        if (MessageUtil.MessageQuestion("An update is available! Would you like to download and install it?"))
                        {
                            await Task.Run(() =>
                            {
                                SystemUpdateChecker.UpdateHandler.DownloadAndInstallUpdate();

                                // After the update is processed, display a success message
                                this.Invoke(new MethodInvoker(delegate
                                {
                                    MessageUtil.Message("Your application is successfully updated.");
                                }));
                            });
                        }
                    }
                    else
                    {
                        MessageUtil.Message("Your application is up to date.");
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error checking for updates: " + ex.Message);
                }
            }
        }




        /// <summary>
        /// Returns whether the session user may view the given module, showing a message and
        /// returning false when the first access row's select flag is off. The user id comes from
        /// SessionUtil.mUser here, not from SessionUtil.user_id as in ViewModule.
        /// </summary>
        private bool AllowToAccess(int moduleId)
        {
            UserAccessCriteria criteria = new UserAccessCriteria();
            criteria.mUserId = SessionUtil.mUser.mId;
            criteria.mModuleId = moduleId;

            UserAccessCollection UserAccesslist = UserAccessManager.GetList(criteria);
            if (!UserAccesslist[0].mSelect)
            {
                MessageUtil.Message("You are not allow to view this context/module.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the transaction-close dialog modally, outside the plugin registry, so the module
        /// id comes from the Modules enumeration value.
        /// </summary>
        private void transactionCloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Transaction Close module's access is checked before the dialog may open.
            if (!AllowToAccess(Convert.ToInt32(Vellaza.Pelnonix.BusinessEntities.Modules.TransactionClose)))
            {
                return;
            }
            TransactionCloseForm transactionCloseForm = new TransactionCloseForm();
            transactionCloseForm.ShowDialog();
        }

        /// <summary>
        /// Fills moduleTitles with the title of every access row the lookup returns for criteria
        /// with no user or module set. Entries are added, never cleared, so each call appends the
        /// titles again.
        /// </summary>
        private void SetupModulesAutocomplete()
        {
            UserAccessCriteria criteria = new UserAccessCriteria();
            UserAccessCollection UserAccesslist = UserAccessManager.GetList(criteria);
            foreach (UserAccess userAccess in UserAccesslist)
            {
                moduleTitles.Add(userAccess.mTitle);
            }
        }

        /// <summary>
        /// Treats the search box text as a plugin key and opens it through ViewModule. An empty box
        /// shows the same message as a bad menu tag.
        /// </summary>
        private void ExecuteSearch()
        {
            string key = SearchModuletextBox.Text?.ToString();
            if (!string.IsNullOrEmpty(key))
            {
                ViewModule(key);
                // Puts the hint back after each search. When no module opened the focus stays in
                // the box, which is then emptied for the next key.
                SetPlaceholder();
                Focus();
                if (SearchModuletextBox.Focused) ClearPlaceholder();
            }
            else
            {
                MessageUtil.Message("Not Available Module or Empty Tag");
            }


        }

        /// <summary>
        /// Enter runs the search; SuppressKeyPress stops the key from also reaching the text box.
        /// </summary>
        private void SearchModuletextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                ExecuteSearch();
            }
        }

        private void SearchModuletextBox_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the notification list as a single modeless instance. It gets this window and the
        /// tabbed MDI manager as references, or an already-open instance is selected instead.
        /// </summary>
        private void customNotificationPictureBox_Click(object sender, EventArgs e)
        {
            SystemNotification existingForm = null;
            if ((existingForm = (SystemNotification)IsFormAlreadyOpen(typeof(SystemNotification))) == null)
            {
                SystemNotification systemNotification = new SystemNotification();
                systemNotification.ParentFormReference = this;
                systemNotification.mdiParentFormReference = ultraTabbedMdiManager1;
                systemNotification.Show();
            }
            else
            {
                existingForm.Select();
            }
            
        }

        /// <summary>
        /// Shows the next queued notification when the bell setting is on and no alert is showing.
        /// If called from a background thread it re-invokes itself on the UI thread first. When the
        /// queue is empty it stops notificationTimer. When items are waiting but an alert is
        /// showing or the bell is off, it does nothing and the timer keeps running.
        /// </summary>
        private void DisplayNextNotification(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(DisplayNextNotification), new object[] { sender, e });
            }
            else if (notificationQueue.Count > 0 && Settings.Default.notificationBell && !isNotificationShowing)

            {
                var nextNotification = notificationQueue.Dequeue();
                isNotificationShowing = true;
                ShowNotificationAlert(nextNotification);
            }
            else if(notificationQueue.Count == 0)
            {
                // No notifications to display and no alert is currently showing - we can stop the timer for now
                notificationTimer.Stop();
            }
        }

        /// <summary>
        /// Plays the notification sound, shows the desktop alert and stores the message id in
        /// notificationMessageId. After the alert's AutoCloseDelay passes, a continuation clears
        /// isNotificationShowing. If more items wait, it calls DisplayNextNotification from a
        /// thread-pool thread, and that call marshals itself back to the UI thread.
        /// </summary>
        private void ShowNotificationAlert(NotificationLogs notif)
        {
            this.notificationMessageId = notif.mId; // Store the message ID
            // Play is asynchronous, so the sound may still be playing when the using block
            // disposes the player.
            using (SoundPlayer player = new SoundPlayer(Resources.software_interface_notif_sound))
            {
                player.Play();
            }
            UltraDesktopAlertShowWindowInfo showInfo = new UltraDesktopAlertShowWindowInfo
            {
                FooterText = "Powered by: Contoso Software",
                Caption = "Pelnonix Notification",
                Text = notif.mNotifMsg,
                ScreenPosition = ScreenPosition.BottomRight,
            };

            ultraDesktopAlert1.Show(showInfo);


            // Handle the notification to be removed after auto-close
            Task.Delay(ultraDesktopAlert1.AutoCloseDelay).ContinueWith(t =>
            {
                // Mark the notification as handled and proceed to next one if any
                isNotificationShowing = false;
                if (notificationQueue.Count > 0)
                {
                    DisplayNextNotification(null, EventArgs.Empty);
                }
            });

              

        }



        /// <summary>
        /// When the newly active child exposes permissions, this handler subscribes to its changes
        /// and refreshes the buttons from the session's active module. Children without the
        /// interface leave the buttons as they were.
        /// </summary>
        private void MasterForm_MdiChildActivate(object sender, EventArgs e)
        {
            if (ActiveMdiChild is IPermissionProvider provider)
            {
                provider.PermissionsChanged += ChildForm_PermissionsChanged;
                UpdateToolStripButtons();
            }
        }

        /// <summary>
        /// Applies the permissions carried by the event directly, without the session lookup.
        /// </summary>
        private void ChildForm_PermissionsChanged(object sender, PermissionChangedEventArgs e)
        {
            UpdateToolStripButtons(e.AllowSelect, e.AllowInsert, e.AllowUpdate, e.AllowDelete, e.AllowPrint);
        }

        /// <summary>
        /// The mapping is fixed: insert enables New, select enables Save, update enables Cancel,
        /// delete enables Delete and print enables View and Print. The menu items follow the same
        /// flags as their toolbar buttons.
        /// </summary>
        private void UpdateToolStripButtons(bool allowSelect, bool allowInsert, bool allowUpdate, bool allowDelete, bool allowPrint)
        {
            newtoolStripButton.Enabled = allowInsert;
            savetoolStripButton.Enabled = allowSelect;
            canceltoolStripButton.Enabled = allowUpdate;
            deletetoolStripButton.Enabled = allowDelete;
            viewtoolStripButton.Enabled = allowPrint;

            newToolStripMenuItem.Enabled = allowInsert;
            saveToolStripMenuItem.Enabled = allowSelect;
            printToolStripMenuItem.Enabled = allowPrint;
        }


        /// <summary>
        /// Turns off the same eight controls that UpdateToolStripButtons sets.
        /// </summary>
        private void DisableToolStripButtons()
        {
            newtoolStripButton.Enabled = false;
            savetoolStripButton.Enabled = false;
            canceltoolStripButton.Enabled = false;
            deletetoolStripButton.Enabled = false;
            viewtoolStripButton.Enabled = false;

            newToolStripMenuItem.Enabled = false;
            saveToolStripMenuItem.Enabled = false;
            printToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Asks SessionUtil.UserValidate for the rights on SessionUtil.mModuleActiveInMasterForm
        /// and applies the general flags to the buttons. All flags start false, so any right the
        /// call does not set stays disabled. The module-level flags it also fills are not read
        /// here.
        /// </summary>
        private void UpdateToolStripButtons()
        {
            bool allowSelect = false;
            bool allowInsert = false;
            bool allowUpdate = false;
            bool allowDelete = false;
            bool allowSelectModule = false;
            bool allowInsertModule = false;
            bool allowUpdateModule = false;
            bool allowDeleteModule = false;
            bool allowPrintModule = false;
            bool allowPrint = false;

            // Call the UserValidate method from SessionUtil
            SessionUtil.UserValidate(
                ref allowSelect, ref allowInsert, ref allowUpdate, ref allowDelete, ref allowPrint,
                ref allowSelectModule, ref allowInsertModule, ref allowUpdateModule, ref allowDeleteModule, ref allowPrintModule,
                SessionUtil.mModuleActiveInMasterForm // Pass the active module ID
            );

            // Update the toolstrip buttons based on the permissions
            newtoolStripButton.Enabled = allowInsert;
            savetoolStripButton.Enabled = allowSelect;
            canceltoolStripButton.Enabled = allowUpdate;
            deletetoolStripButton.Enabled = allowDelete;
            viewtoolStripButton.Enabled = allowPrint;

            // Update the menu item buttons based on the permissions
            newToolStripMenuItem.Enabled = allowInsert;
            saveToolStripMenuItem.Enabled = allowSelect;
            printToolStripMenuItem.Enabled = allowPrint;
        }

        /// <summary>
        /// Opens the help page in the default browser; UseShellExecute is needed for Process.Start
        /// to hand a URL to the shell.
        /// </summary>
        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ProcessStartInfo solrenex = new ProcessStartInfo();
            solrenex.FileName = @"http://helpserver.example/pelnonix_help/index.aspx";
            solrenex.UseShellExecute = true;

            Process.Start(solrenex);
        }

        /// <summary>
        /// Acts on the tree node under the mouse. Nodes drawn in dark grey are treated as
        /// unavailable. A few keys open fixed forms, and any other key goes to ViewModule, with
        /// nodes that have children also toggling expansion. Only the ViewModule and dialog-helper
        /// paths check access; the Dashboard, SearchMaterials and SystemConfig branches open their
        /// forms without it.
        /// </summary>
        private void ultraTree1_Click(object sender, EventArgs e)
        {
            // Click carries no position, so the cursor's screen position is converted to tree
            // coordinates to find the node.
            Point p = ultraTree1.PointToClient(Control.MousePosition);
            UltraTreeNode oNode = ultraTree1.GetNodeFromPoint(p);
            if (oNode != null)
            {
                // The grey foreground colour on the node's override is the marker for a disabled
                // entry, so changing that colour elsewhere changes which nodes can open.
                if (oNode.Override.NodeAppearance.ForeColor == Color.DarkGray)
                {
                    MessageUtil.Message($"This module is not available right now. Wait for the next update.");
                }
                else if (oNode.Key == "ExchangeRateFormDialog")
                {
                    OpenExchangeRateFormDialog();
                }
                else if (oNode.Key == "Dashboard")
                {
                    MasterDashboard existingForm = null;
                    // The Dashboard is the one fixed form shown as an MDI child; the others here
                    // are modal.
                    if ((existingForm = (MasterDashboard)IsFormAlreadyOpen(typeof(MasterDashboard))) == null)
                    {
                        var form = new MasterDashboard();
                        form.ParentFormReference = this;
                        form.MdiParent = this;
                        form.Show();
                    }
                    else
                    {
                        existingForm.Select();
                    }
                }
                else if (oNode.Key == "Module")
                {
                    OpenModuleFormDialog();
                }
                else if (oNode.Key == "SearchMaterials")
                {
                    Vellaza.Solrenex.Procurement.SearchMaterials.Default existingForm = null;
                    if ((existingForm = (Vellaza.Solrenex.Procurement.SearchMaterials.Default)IsFormAlreadyOpen(typeof(Vellaza.Solrenex.Procurement.SearchMaterials.Default))) == null)
                    {
                        var form = new Vellaza.Solrenex.Procurement.SearchMaterials.Default();
                        form.ParentFormReference = this;
                        form.ShowDialog();
                    }
                    else
                    {
                        existingForm.Select();
                    }
                }
                else if (oNode.Key == "SystemConfig")
                {
                    SystemConfig existingForm = null;
                    if ((existingForm = (SystemConfig)IsFormAlreadyOpen(typeof(SystemConfig))) == null)
                    {
                        var form = new SystemConfig();
                        form.ShowDialog();
                    }
                    else
                    {
                        existingForm.Select();
                    }
                }
                else
                {
                    ViewModule(oNode.Key);
                    // Expansion toggles only after ViewModule returns, so a parent node that also
                    // opens a module does both on one click.
                    if (oNode.Nodes.Count > 0) oNode.Expanded = !oNode.Expanded;
                }
            }
        }

        /// <summary>
        /// Keeps ultralastHoveredNode as the one node with a custom hover look. When the pointer
        /// moves to another node or off the nodes, the previous node is restored before the new one
        /// is highlighted.
        /// </summary>
        private void ultraTree1_MouseMove(object sender, MouseEventArgs e)
        {

            UltraTreeNode hoveredNode = ultraTree1.GetNodeFromPoint(e.Location);

            if (hoveredNode != ultralastHoveredNode)
            {
                if (ultralastHoveredNode != null)
                {
                    RestoreNodeAppearance(ultralastHoveredNode);
                }

                if (hoveredNode != null)
                {
                    HighlightHoverNode(hoveredNode);
                    ultralastHoveredNode = hoveredNode;
                }
                else
                {
                    ultralastHoveredNode = null;
                }
            }
        }

        /// <summary>
        /// Sets the node's own hot-tracking colours, which apply only while the pointer is over it.
        /// </summary>
        private void HighlightHoverNode(UltraTreeNode node)
        {
            node.Override.HotTrackingNodeAppearance.ForeColor = Color.Black;
            node.Override.HotTrackingNodeAppearance.BackColor = Color.LightGray;

        }

        /// <summary>
        /// Resets only the hot-tracking colours, so the colours HighlightHoverNode set on the
        /// node's hot-tracking appearance go back to their defaults and other overrides stay as
        /// they are.
        /// </summary>
        private void RestoreNodeAppearance(UltraTreeNode node)
        {
            if (node == null)
            {
                return;
            }

            if (node.Override != null && node.Override.HotTrackingNodeAppearance != null)
            {
                node.Override.HotTrackingNodeAppearance.ResetForeColor();
                node.Override.HotTrackingNodeAppearance.ResetBackColor();
            }
        }

        /// <summary>
        /// Selection clears the custom hover colours on the last hovered node, but
        /// ultralastHoveredNode keeps pointing at it.
        /// </summary>
        private void ultraTree1_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            RestoreNodeAppearance(ultralastHoveredNode);
        }

        private void ultraTextEditor1_Enter(object sender, EventArgs e)
        {
            ClearPlaceholder();
        }

        /// <summary>
        /// Opens the profile editor modally for the session user and hides the profile popup first.
        /// ProfileUpdated is wired so the picture boxes refresh when the profile image changes.
        /// </summary>
        private void customButton1_Click(object sender, EventArgs e)
        {

            UserProfile userProfile = new UserProfile(SessionUtil.user_id);
            userProfile.ProfileUpdated += UserProfile_ProfileUpdated;
            customRoundedPanel1.Visible = false;
            userProfile.ShowDialog();
        }

        /// <summary>
        /// Signs out after confirmation by closing every MDI child, stopping the notification
        /// timer, closing alerts, zeroing the bell count and then showing the login dialog modally.
        /// The main window itself stays open behind it.
        /// </summary>
        private void customButton2_Click(object sender, EventArgs e)
        {
            customRoundedPanel1.Visible = false;
            if (MessageUtil.MessageQuestion("Are you sure you want to sign out?"))
            {
                foreach (Form form in this.MdiChildren)
                {
                    form.Close(); // Close all child forms
                }
                notificationTimer.Stop();
                ultraDesktopAlert1.CloseAll(); // Close all active notifications
                customNotificationPictureBox1.NotificationCount = 0;

                var log_in = new LogIn();
                log_in.FormClosing += log_in_FormClosing;
                log_in.ShowDialog();
            }

        }

        /// <summary>
        /// Clicking the profile picture toggles the popup and raises it above sibling controls.
        /// </summary>
        private void profilecirclePictureBox_Click_1(object sender, EventArgs e)
        {
            customRoundedPanel1.Visible = !customRoundedPanel1.Visible;
            customRoundedPanel1.BringToFront();

        }

        private void customRoundedPanel1_MouseLeave(object sender, EventArgs e)
        {
        }

        private void customRoundedPanel1_MouseEnter(object sender, EventArgs e)
        {
            customRoundedPanel1.Visible = true;
        }

        private void customRoundedPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (!customRoundedPanel1.Bounds.Contains(e.Location))
            {
                customRoundedPanel1.Visible = false;
            }
        }

        /// <summary>
        /// The arrow flips on every visibility change of the popup, so it stays in whatever
        /// relation to the popup it started in.
        /// </summary>
        private void customRoundedPanel1_VisibleChanged(object sender, EventArgs e)
        {
            arrowLineControl1.Visible = !arrowLineControl1.Visible;
        }

        private void SearchModuletextBox_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads the personnel record linked to the session user to get the personnel id for the
        /// settings dialog, and passes the current profile picture so the dialog shows it without a
        /// second load.
        /// </summary>
        private void customButton3_Click(object sender, EventArgs e)
        {
            Vellaza.Pelnonix.BusinessEntities.User user = UserManager.GetListPersonnelWithUser(SessionUtil.mUser.mId);
            UserAccountSettings userAccountSettings = new UserAccountSettings(user.mPersonnelId);
            userAccountSettings.profileThumbnailcirclePictureBox.Image = pbProfile.Image;
            customRoundedPanel1.Visible = false;
            userAccountSettings.ShowDialog();
        }

        /// <summary>
        /// Stores the bell choice in the user settings at once, so it persists across runs. Turning
        /// it on sets up and starts the notification timer. Turning it off stops the timer and
        /// closes open alerts, and DisplayNextNotification stops showing queued items while the
        /// setting is off.
        /// </summary>
        private void systemNotificationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Save the settings
            Settings.Default.notificationBell = systemNotificationToolStripMenuItem.Checked;
            Settings.Default.Save();

            // Handle the immediate action for enabling/disabling
            if (Settings.Default.notificationBell)
            {
                InitializeNotificationTimer();
                notificationTimer.Start(); // Start checking immediately
                ultraDesktopAlert1.Visible = true;
            }
            else
            {
                notificationTimer.Stop(); // Stop checking if notifications are disabled
                ultraDesktopAlert1.CloseAll(); 
            }
        }

        /// <summary>
        /// Any alert button opens the vendor site in the default browser.
        /// </summary>
        private void ultraDesktopAlert1_AlertButtonClicked(object sender, AlertButtonClickedEventArgs e)
        {
            ProcessStartInfo solrenex = new ProcessStartInfo
            {
                FileName = "https://www.vendor.example/",
                UseShellExecute = true
            };
            Process.Start(solrenex);
        }

        /// <summary>
        /// Disposes the designer's component container only when called from Dispose(); finalizer
        /// calls skip managed cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }


}
