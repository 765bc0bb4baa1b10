/*
 * Lists the signed-in user's notifications that are unread and not grouped as "Announcement". A
 * double-click hands the row's module table and transaction id to the main window. The host must
 * set ParentFormReference to the MasterForm, or double-clicks do nothing. LoadPendingTransactions
 * runs on Load and can be called again to refresh the list.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Pelnonix.Win.Forms
{
    /// <summary>
    /// The signed-in user's pending transactions (unread notifications); a double-click opens the
    /// transaction in the main window.
    /// </summary>
    public class TaskProcessUserControl : UserControl
    {
        /// <summary>
        /// Navigation happens only when this holds a MasterForm instance.
        /// </summary>
        public Form ParentFormReference { get; set; }

        private Label lblTitle;
        public DataGridView TaskdataGridView;

        public TaskProcessUserControl()
        {
            Tag = "Task Process - Pending Transactions";
            lblTitle = new Label { Dock = DockStyle.Top, Height = 30, Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold), Text = "Pending Transactions" };
            // FullRowSelect highlights the whole row, whichever cell is double-clicked.
            TaskdataGridView = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, BackgroundColor = Color.White };
            TaskdataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "mDatetime", HeaderText = "Date", Width = 130 });
            TaskdataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "mRefTable", HeaderText = "Module", Width = 150 });
            TaskdataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "mTransactionRefId", HeaderText = "Transaction", Width = 90 });
            // The message column takes whatever width the fixed columns leave.
            TaskdataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "mNotifMsg", HeaderText = "Message", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            TaskdataGridView.CellDoubleClick += TaskdataGridView_CellDoubleClick;
            Controls.Add(TaskdataGridView);
            Controls.Add(lblTitle);
            Load += (s, e) => LoadPendingTransactions();
        }

        public void LoadPendingTransactions()
        {
            NotificationLogsCriteria criteria = new NotificationLogsCriteria();
            // Reads the user id when the call runs; with no one signed in this is 0.
            criteria.mUserId = SessionUtil.user_id;
            // The filter runs after the fetch, and the "Announcement" comparison is
            // case-sensitive. ToList gives the grid a concrete list whose items are
            // NotificationLogs objects.
            TaskdataGridView.DataSource = NotificationLogsManager.GetList(criteria).Where(x => !x.mIsRead && x.mGrouping != "Announcement").ToList();
        }

        private void TaskdataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row gives RowIndex -1. The pattern match both checks
            // and casts the parent form.
            if (e.RowIndex < 0 || !(ParentFormReference is MasterForm masterForm)) return;
            // DataBoundItem is the NotificationLogs object from the bound list.
            NotificationLogs notificationLog = (NotificationLogs)TaskdataGridView.Rows[e.RowIndex].DataBoundItem;
            masterForm.ViewModuleFromNotification(notificationLog.mRefTable, notificationLog.mTransactionRefId);
        }
    }
}
