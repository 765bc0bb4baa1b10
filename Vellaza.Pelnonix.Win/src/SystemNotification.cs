/*
 * Shows the signed-in user's unread notification logs in a read-only grid, and lets the user open
 * one or mark them all read. RefreshList does every reload: it queries the logs for
 * SessionUtil.user_id, keeps the unread ones, binds them to the grid and, when a parent window is
 * set, pushes the count to its notification badge. Opening a row by double-click or the Open
 * button first sends the main window to the referenced module, except for announcements. It then
 * marks the log read and reloads, so the row drops out of the list. ParentFormReference has to be
 * set before a non-announcement entry is opened.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Pelnonix.Win
{
    /// <summary>
    /// The unread notifications of the signed-in user; opening one marks it read and opens its
    /// transaction in the main window.
    /// </summary>
    public class SystemNotification : Form
    {
        /// <summary>
        /// The main window whose badge RefreshList updates and whose ViewModuleFromNotification
        /// opens entries; RefreshList skips the badge while it is null.
        /// </summary>
        public MasterForm ParentFormReference { get; set; }
        public Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager mdiParentFormReference { get; set; }

        private DataGridView NotificationdataGridView;
        private Panel BottomPanel;
        private Button btnOpen;
        private Button btnMarkAllRead;
        private Button btnClose;

        public SystemNotification()
        {
            // AutoGenerateColumns is off, so only the four columns below appear, each bound by
            // DataPropertyName to a NotificationLogs property. Full-row single selection lets
            // CurrentRow stand for exactly one notification when Open is pressed.
            NotificationdataGridView = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false, BackgroundColor = Color.White };
            NotificationdataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "mDatetime", HeaderText = "Date", Width = 130 });
            NotificationdataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "mGrouping", HeaderText = "Type", Width = 110 });
            NotificationdataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "mRefTable", HeaderText = "Module", Width = 130 });
            NotificationdataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "mNotifMsg", HeaderText = "Message", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            NotificationdataGridView.CellDoubleClick += NotificationdataGridView_CellDoubleClick;

            btnOpen = new Button { Text = "Open", Size = new Size(90, 26), Location = new Point(8, 7) };
            btnOpen.Click += btnOpen_Click;
            btnMarkAllRead = new Button { Text = "Mark All Read", Size = new Size(110, 26), Location = new Point(104, 7) };
            btnMarkAllRead.Click += btnMarkAllRead_Click;
            btnClose = new Button { Text = "Close", Size = new Size(90, 26), Location = new Point(220, 7) };
            btnClose.Click += (s, e) => Close();
            BottomPanel = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            BottomPanel.Controls.AddRange(new Control[] { btnOpen, btnMarkAllRead, btnClose });

            Controls.Add(NotificationdataGridView);
            Controls.Add(BottomPanel);
            ClientSize = new Size(640, 360);
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Text = "System Notification";
            // Loading on Load rather than in the constructor lets the caller set
            // ParentFormReference first, so the first load already updates the badge.
            Load += (s, e) => RefreshList();
        }

        private void RefreshList()
        {
            NotificationLogsCriteria criteria = new NotificationLogsCriteria();
            criteria.mUserId = SessionUtil.user_id;
            // The read filter runs in memory on everything GetList returns; for example, 5 logs
            // with 2 read leave 3 rows and a badge count of 3.
            var unread = NotificationLogsManager.GetList(criteria).Where(x => !x.mIsRead).ToList();
            NotificationdataGridView.DataSource = unread;
            if (ParentFormReference != null)
                ParentFormReference.customNotificationPictureBox1.NotificationCount = unread.Count;
        }

        private void OpenNotification(NotificationLogs notificationLog)
        {
            // Announcements are only marked read; any other grouping first opens the mRefTable
            // module at mTransactionRefId in the main window.
            if (notificationLog.mGrouping != "Announcement")
                ParentFormReference.ViewModuleFromNotification(notificationLog.mRefTable, notificationLog.mTransactionRefId);
            // Marking the log read before RefreshList is what removes it from the grid, since the
            // reload keeps only unread logs.
            NotificationLogsDB.UpdateRead(notificationLog);
            RefreshList();
        }

        private void NotificationdataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the column header, which has no bound item.
            if (e.RowIndex < 0) return;
            OpenNotification((NotificationLogs)NotificationdataGridView.Rows[e.RowIndex].DataBoundItem);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the list is empty, so there is nothing to open.
            if (NotificationdataGridView.CurrentRow == null) return;
            OpenNotification((NotificationLogs)NotificationdataGridView.CurrentRow.DataBoundItem);
        }

        private void btnMarkAllRead_Click(object sender, EventArgs e)
        {
            // Each row is bound to one unread log. The loop marks every entry shown, and a single
            // refresh afterwards reloads the list once rather than once per row.
            foreach (DataGridViewRow row in NotificationdataGridView.Rows)
                NotificationLogsDB.UpdateRead((NotificationLogs)row.DataBoundItem);
            RefreshList();
        }
    }
}
