/*
 * Links chart-of-account rows to financial statement report lines. On load it fills the report
 * combo, binds the accounts under parent id 1 to the left grid, and binds the lines of the chosen
 * report to the right grid. The move button saves one ChartOfAccountFS line per visible, checked
 * account, taking title, classification and group from the text boxes, then reloads both grids.
 * Edits in the right grid are saved one field at a time onto a freshly read stored record, and
 * deletions ask for confirmation and then reload. The combo's value is the report key: listing
 * lines and moving accounts both depend on it.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.ChartOfAccount
{
    public partial class FSSettings : Form
    {
        public FSSettings()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Binds the account list to the left grid and keeps the same collection in
        /// SessionUtil.mChartOfAccountCollection, so other code using the session sees the list as
        /// of the last reload.
        /// </summary>
        private void LoadChartOfAccount()
        {
            ChartOfAccountCollection cgResults = new ChartOfAccountCollection();
            ChartOfAccountCriteria cgCriteria = new ChartOfAccountCriteria();
            cgCriteria.mParentId = 1;
            cgResults = ChartOfAccountManager.GetList(cgCriteria);
            ultraGrid1.SetDataBinding(cgResults, null, true);
            ultraGrid1.Refresh();

            SessionUtil.mChartOfAccountCollection = cgResults;
        }
        private void LoadChartOfAccountFs()
        {
            ChartOfAccountFSCriteria cgCriteria = new ChartOfAccountFSCriteria();
            // A null combo value becomes an empty filter, so this still queries before any report
            // is chosen, as it does on load.
            cgCriteria.mFsSettings = ModuleTypeultraCombo.Value == null ? string.Empty : ModuleTypeultraCombo.Value.ToString();
            ultraGrid2.SetDataBinding(ChartOfAccountFSManager.GetList(cgCriteria), null, true);
            ultraGrid2.Refresh();
        }
        private void FSSettings_Load(object sender, EventArgs e)
        {
            // The combo must be filled before LoadChartOfAccountFs reads its Value.
            UltraComboUtil.FsSettings(ModuleTypeultraCombo);
            LoadChartOfAccount();
            LoadChartOfAccountFs();
        }
        private void ModuleTypeultraCombo_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // These are set after the theme call, so they hold whatever the theme applied.
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.True;
        }

        /// <summary>
        /// Saves nothing unless a report is chosen and at least one visible account is checked.
        /// </summary>
        private void MoveListbutton_Click(object sender, EventArgs e)
        {
            if (ModuleTypeultraCombo.Value == null)
            {
                MessageUtil.Message("Select report");
                return;
            }
            else
            {
                int newRows = 0;
                // The first pass only counts, so a click with nothing checked shows a message
                // instead of saving a partial or empty batch.
                foreach (UltraGridRow dr in ultraGrid1.Rows)
                {
                    // Rows hidden by the filter row are skipped even if checked, so only the
                    // filtered view is moved.
                    if (dr.IsFilteredOut == true) continue;
                    if ((bool)dr.Cells["mSelect"].Value == false) continue;
                    newRows++;
                }

                if (newRows == 0)
                {
                    MessageUtil.Message("Please select a chart of accounts.");
                    return;
                }

                foreach (UltraGridRow dr in ultraGrid1.Rows)
                {
                    if (dr.IsFilteredOut == true) continue;
                    if ((bool)dr.Cells["mSelect"].Value == false) continue;

                    ChartOfAccountFS businessEntity = new ChartOfAccountFS();
                    // Each moved account gets mId 0, a null concurrency id and sort 0. Its sort
                    // order is set later by editing the mSortBy cell.
                    businessEntity.mId = 0;
                    businessEntity.mFsSettings = ModuleTypeultraCombo.Value.ToString();
                    businessEntity.mTitleName = TitletextBox.Text;
                    businessEntity.mClassificationName = ClassificationtextBox.Text;
                    businessEntity.mGroupName = GrouptextBox.Text;
                    businessEntity.mChartOfAccountId = (int)dr.Cells["mId"].Value;
                    businessEntity.mSortBy = 0;
                    businessEntity.mUserFullName = SessionUtil.user_full_name;
                    businessEntity.mConcurrencyId = null;

                    ChartOfAccountFSManager.Save(businessEntity);
                }
                // Both grids are reloaded after the batch and the text boxes are cleared, so the
                // next batch starts with empty title, classification and group.
                LoadChartOfAccount();
                LoadChartOfAccountFs();
                TitletextBox.Text = string.Empty;
                ClassificationtextBox.Text = string.Empty;
                GrouptextBox.Text = string.Empty;
            }
        }

        private void SortBytextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            ControlUtil.TextBoxNumericInt_KeyPress(sender, e);
        }

        /// <summary>
        /// The right grid only follows the combo when focus leaves it. Picking a report without
        /// leaving the combo leaves the old lines shown.
        /// </summary>
        private void ModuleTypeultraCombo_Leave(object sender, EventArgs e)
        {
            LoadChartOfAccountFs();
        }

        private void ultraGrid2_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.True;
        }

        /// <summary>
        /// Cancelling first means the grid never removes the row itself. The stored record for the
        /// active row's mId is deleted and the reload shows the result. With several rows selected,
        /// only the active one is deleted here.
        /// </summary>
        private void ultraGrid2_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            e.Cancel = true;
            if (!MessageUtil.MessageQuestion("Are you sure you want to delete this record?")) return;
            ChartOfAccountFS obj = ChartOfAccountFSManager.GetItem((int)ultraGrid2.ActiveRow.Cells["mId"].Value);

            obj.mUserFullName = SessionUtil.user_full_name;
            ChartOfAccountFSManager.Delete(obj);
            LoadChartOfAccountFs();
        }

        private void ultraGrid2_KeyDown(object sender, KeyEventArgs e)
        {
            ControlUtil.ultraGrid_KeyDown(sender, e);
        }

        private void ultraGrid2_KeyPress(object sender, KeyPressEventArgs e)
        {
            ControlUtil.ultraGrid_KeyPress(sender, e);
        }

        /// <summary>
        /// By the time this fires, the bound ChartOfAccountFS already holds the new value. For each
        /// listed column, the stored record is read again by mId, only that one field is copied
        /// over, the user name is stamped and the record is saved. Other stored fields keep their
        /// saved values. For example, editing mSortBy to 5 changes only mSortBy on the stored line.
        /// Columns not listed here are never saved from the grid.
        /// </summary>
        private void ultraGrid2_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Cells outside data rows, such as the filter row, are ignored, so typing a filter
            // value does not write to the database.
            if (e.Cell.IsDataCell == false) return;

            if (e.Cell == e.Cell.Row.Cells["mSortBy"])
            {
                ChartOfAccountFS boundLine = (ChartOfAccountFS)e.Cell.Row.ListObject;
                ChartOfAccountFS Obj = ChartOfAccountFSManager.GetItem(boundLine.mId);
                Obj.mSortBy = boundLine.mSortBy;
                Obj.mUserFullName = SessionUtil.user_full_name;
                ChartOfAccountFSManager.Save(Obj);
            }
            if (e.Cell == e.Cell.Row.Cells["mMultiplier"])
            {
                ChartOfAccountFS boundLine = (ChartOfAccountFS)e.Cell.Row.ListObject;
                ChartOfAccountFS Obj = ChartOfAccountFSManager.GetItem(boundLine.mId);
                Obj.mMultiplier = boundLine.mMultiplier;
                Obj.mUserFullName = SessionUtil.user_full_name;
                ChartOfAccountFSManager.Save(Obj);
            }
            if (e.Cell == e.Cell.Row.Cells["mLeftValue"])
            {
                ChartOfAccountFS boundLine = (ChartOfAccountFS)e.Cell.Row.ListObject;
                ChartOfAccountFS Obj = ChartOfAccountFSManager.GetItem(boundLine.mId);
                Obj.mLeftValue = boundLine.mLeftValue;
                Obj.mUserFullName = SessionUtil.user_full_name;
                ChartOfAccountFSManager.Save(Obj);
            }
            if (e.Cell == e.Cell.Row.Cells["mGroupNo"])
            {
                ChartOfAccountFS boundLine = (ChartOfAccountFS)e.Cell.Row.ListObject;
                ChartOfAccountFS Obj = ChartOfAccountFSManager.GetItem(boundLine.mId);
                Obj.mGroupNo = boundLine.mGroupNo;
                Obj.mUserFullName = SessionUtil.user_full_name;
                ChartOfAccountFSManager.Save(Obj);
            }
            if (e.Cell == e.Cell.Row.Cells["mTitleName"])
            {
                ChartOfAccountFS boundLine = (ChartOfAccountFS)e.Cell.Row.ListObject;
                ChartOfAccountFS Obj = ChartOfAccountFSManager.GetItem(boundLine.mId);
                Obj.mTitleName = boundLine.mTitleName;
                Obj.mUserFullName = SessionUtil.user_full_name;
                ChartOfAccountFSManager.Save(Obj);
            }
            if (e.Cell == e.Cell.Row.Cells["mClassificationName"])
            {
                ChartOfAccountFS boundLine = (ChartOfAccountFS)e.Cell.Row.ListObject;
                ChartOfAccountFS Obj = ChartOfAccountFSManager.GetItem(boundLine.mId);
                Obj.mClassificationName = boundLine.mClassificationName;
                Obj.mUserFullName = SessionUtil.user_full_name;
                ChartOfAccountFSManager.Save(Obj);
            }
            if (e.Cell == e.Cell.Row.Cells["mGroupName"])
            {
                ChartOfAccountFS boundLine = (ChartOfAccountFS)e.Cell.Row.ListObject;
                ChartOfAccountFS Obj = ChartOfAccountFSManager.GetItem(boundLine.mId);
                Obj.mGroupName = boundLine.mGroupName;
                Obj.mUserFullName = SessionUtil.user_full_name;
                ChartOfAccountFSManager.Save(Obj);
            }
            if (e.Cell == e.Cell.Row.Cells["mPaddingLeft"])
            {
                ChartOfAccountFS boundLine = (ChartOfAccountFS)e.Cell.Row.ListObject;
                ChartOfAccountFS Obj = ChartOfAccountFSManager.GetItem(boundLine.mId);
                Obj.mPaddingLeft = boundLine.mPaddingLeft;
                Obj.mUserFullName = SessionUtil.user_full_name;
                ChartOfAccountFSManager.Save(Obj);
            }
        }

        /// <summary>
        /// The "Refresh List" header label acts as a reload button for the right grid.
        /// </summary>
        private void label9_Click(object sender, EventArgs e)
        {
            LoadChartOfAccountFs();
        }

        private void ultraGrid2_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // The Exists check guards layouts that lack the column. Where it exists, each row's
            // cell becomes an editable button that raises ClickCellButton.
            if (e.Row.Cells.Exists("mDeleteButton"))
            {
                e.Row.Cells["mDeleteButton"].Activation = Activation.AllowEdit;
                e.Row.Cells["mDeleteButton"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            }
        }

        /// <summary>
        /// mDeleteButton is the only cell this form styles as a button, so the handler deletes
        /// without checking which column was clicked. The record is read again by the row's mId
        /// before Delete so the current user name is stamped on it.
        /// </summary>
        private void ultraGrid2_ClickCellButton(object sender, CellEventArgs e)
        {
            if (!MessageUtil.MessageQuestion("Are you sure you want to delete this record?")) return;
            ChartOfAccountFS boundLine = (ChartOfAccountFS)e.Cell.Row.ListObject;
            ChartOfAccountFS Obj = ChartOfAccountFSManager.GetItem(boundLine.mId);
            Obj.mUserFullName = SessionUtil.user_full_name;
            ChartOfAccountFSManager.Delete(Obj);
            LoadChartOfAccountFs();
        }
    }
}
