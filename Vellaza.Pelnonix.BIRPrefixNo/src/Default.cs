/*
 * Maintains document number series through a paged, read-only list of records on the left and a
 * collapsible editor panel on the right. Default_Load reads the user's permissions, fills the
 * module combo and calls pagingControl1__FillGrid, which counts records, works out the page count
 * and loads the first page through LoadBIRPrefixNo. Double-clicking a row loads a fresh copy into
 * the editor. Saving copies the editor back into an entity, saves it through BIRPrefixNoManager,
 * then clears the editor and reloads the current page. Idlabel ("0" for a new record) and
 * concurrency_id carry the edited record's identity from load to save.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.BIRPrefixNo
{
    /// <summary>
    /// Document series: the list on the left, the editor (module prefix, doc type, start and end
    /// number, instance, pad-left, state) on the right.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// Token taken from the record loaded into the editor and sent back on save, so a
        /// conflicting change surfaces as the DBConcurrencyException caught in SaveBIRPrefixNo;
        /// null for new records and after EndEditing.
        /// </summary>
        private byte[] concurrency_id = null;

        /// <summary>
        /// Paging state: mintPageSize 0 stands for the "ALL" choice, and mintCurrentPage is
        /// zero-based.
        /// </summary>
        private int mintTotalRecords = 0;
        private int mintPageSize = 0;
        private int mintPageCount = 0;
        private int mintCurrentPage = 0;

        /// <summary>
        /// Filled by SessionUtil.UserValidate in Default_Load; the insert, update, delete and print
        /// flags gate the matching actions on this form.
        /// </summary>
        private bool allow_select;
        private bool allow_insert;
        private bool allow_update;
        private bool allow_delete;
        private bool allow_print;
        private bool allow_approved;
        private bool allow_checked;
        private bool allow_noted;
        private bool allow_prepared;
        private bool allow_received;

        public Default()
        {
            InitializeComponent();
        }

        #region Plugin
        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }
        #endregion

        #region ICRUD Members
        #region Properties
        /// <summary>
        /// Id of the active grid row from its hidden mId cell, or 0 when no row is active, which
        /// DeleteRecords treats as nothing to delete.
        /// </summary>
        private int _mBIRPrefixNoId
        {
            get
            {
                if (ultraGrid1.ActiveRow == null) return 0;
                return (int)ultraGrid1.ActiveRow.Cells["mId"].Value;
            }
        }

        /// <summary>
        /// A module of the list, or a prefix typed in the combo (the sales series: SI, OR, DR, ...).
        /// </summary>
        private string _mModulePrefix
        {
            // With no selected item the trimmed text is used, so whitespace-only input yields an
            // empty string, which SaveRecords rejects.
            get { return ModulePrefixultraCombo.Value != null ? ModulePrefixultraCombo.Value.ToString() : ModulePrefixultraCombo.Text.Trim(); }
        }
        #endregion
        #region Methods
        private void LoadBIRPrefixNo()
        {
            // Offset of the first row to fetch: the third page (index 2) at 20 rows starts at row
            // 40, and the label reads "3 / N".
            int lintRow = mintCurrentPage * mintPageSize;
            pagingControl1._LabelPage = (mintCurrentPage + 1).ToString() + " / " + mintPageCount.ToString();

            BIRPrefixNoCriteria criteria = new BIRPrefixNoCriteria();
            BIRPrefixNoCollection col = BIRPrefixNoManager.GetList(criteria, string.Empty, lintRow, mintPageSize);

            ultraGrid1.SetDataBinding(col, null, true);
            ultraGrid1.Refresh();
        }

        /// <summary>
        /// Returns the saved id, or 0 when validation fails or a concurrency conflict is caught; in
        /// both of those cases the editor stays open with the user's input.
        /// </summary>
        private int SaveBIRPrefixNo()
        {
            BusinessEntities.BIRPrefixNo myBIRPrefixNo = new BusinessEntities.BIRPrefixNo();

            LoadBIRPrefixNoFromFormControls(myBIRPrefixNo);

            if (myBIRPrefixNo.Validate())
            {
                try
                {
                    int id = BIRPrefixNoManager.Save(myBIRPrefixNo);
                    // Clearing before the reload leaves the editor blank on the new id 0 with no
                    // token, so the next edit starts fresh.
                    EndEditing();
                    LoadBIRPrefixNo();

                    return id;
                }
                catch (System.Data.DBConcurrencyException ex)
                {
                    MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }
            }
            else
            {
                MessageUtil.Message("Record not saved");
                return 0;
            }
        }

        /// <summary>
        /// Empty number boxes become 0; for example start "1001" and end "" give 1001 and 0.
        /// SaveRecords has already made sure one doc-type radio is checked, so false here means the
        /// without-conversion option.
        /// </summary>
        private void LoadBIRPrefixNoFromFormControls(BusinessEntities.BIRPrefixNo myBIRPrefixNo)
        {
            myBIRPrefixNo.mId = int.Parse(Idlabel.Text);
            myBIRPrefixNo.mModulePrefix = _mModulePrefix;
            myBIRPrefixNo.mDocType = WithConversionradioButton.Checked;
            myBIRPrefixNo.mStartNumber = StartNumbertextBox.Text == string.Empty ? 0 : long.Parse(StartNumbertextBox.Text);
            myBIRPrefixNo.mEndNumber = EndNumbertextBox.Text == string.Empty ? 0 : long.Parse(EndNumbertextBox.Text);
            myBIRPrefixNo.mInstanceNumber = InstanceNumbertextBox.Text;
            myBIRPrefixNo.mPadLeftValue = PadLeftValuetextBox.Text == string.Empty ? 0 : long.Parse(PadLeftValuetextBox.Text);
            myBIRPrefixNo.mState = StatecheckBox.Checked;

            myBIRPrefixNo.mUserFullName = SessionUtil.user_full_name;
            myBIRPrefixNo.mConcurrencyId = concurrency_id;
        }

        /// <summary>
        /// Both radios are set explicitly so no choice lingers from a previously loaded record.
        /// </summary>
        private void LoadFormControlsFromBIRPrefixNo(BusinessEntities.BIRPrefixNo myBIRPrefixNo)
        {
            Idlabel.Text = myBIRPrefixNo.mId.ToString();
            ModulePrefixultraCombo.Value = myBIRPrefixNo.mModulePrefix;
            WithConversionradioButton.Checked = myBIRPrefixNo.mDocType;
            WithoutConversionradioButton.Checked = !myBIRPrefixNo.mDocType;
            StartNumbertextBox.Text = myBIRPrefixNo.mStartNumber.ToString();
            EndNumbertextBox.Text = myBIRPrefixNo.mEndNumber.ToString();
            InstanceNumbertextBox.Text = myBIRPrefixNo.mInstanceNumber;
            PadLeftValuetextBox.Text = myBIRPrefixNo.mPadLeftValue.ToString();
            StatecheckBox.Checked = myBIRPrefixNo.mState;

            // Keeps the token of the loaded record for the next save.
            concurrency_id = myBIRPrefixNo.mConcurrencyId;
        }

        private void EndEditing()
        {
            ControlUtil.ClearConent(this.splitContainer1.Panel2);
            ControlUtil.HidePanel2(this.splitContainer1);
            // Reset after the clear because int.Parse in LoadBIRPrefixNoFromFormControls and the
            // "0" checks in leftArrow1__ExpandPanel depend on this label holding a number.
            Idlabel.Text = "0";
            concurrency_id = null;
        }
        #endregion
        #region Events
        private void pagingControl1__FillGrid(object sender, EventArgs e)
        {
            // "ALL" maps to size 0, which gives a single page.
            mintPageSize = pagingControl1._PageSize == "ALL" ? 0 : int.Parse(pagingControl1._PageSize);

            BIRPrefixNoCriteria criteria = new BIRPrefixNoCriteria();

            mintTotalRecords = BIRPrefixNoManager.SelectCountForGetList(criteria);

            if (mintPageSize != 0)
            {
                // Ceiling division: 45 records at 20 per page give 45 / 20 = 2, remainder 5, so 3
                // pages; 0 records give 0 pages.
                mintPageCount = mintTotalRecords / mintPageSize;
                if (mintTotalRecords % mintPageSize > 0) mintPageCount++;
            }
            else
                mintPageCount = 1;

            // A refill always returns to the first page.
            mintCurrentPage = 0;
            LoadBIRPrefixNo();
        }

        private void pagingControl1__FirstRecord(object sender, EventArgs e)
        {
            mintCurrentPage = 0;
            LoadBIRPrefixNo();
        }

        private void pagingControl1__PreviousRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage - 1;
            // Clamps at the first page.
            if (mintCurrentPage < 0) mintCurrentPage = 0;
            LoadBIRPrefixNo();
        }

        private void pagingControl1__NextRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage + 1;
            // Clamps at the last page; Math.Max keeps the index at 0 when there are no pages.
            if (mintCurrentPage > mintPageCount - 1) mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadBIRPrefixNo();
        }

        private void pagingControl1__LastRecord(object sender, EventArgs e)
        {
            mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadBIRPrefixNo();
        }

        public void NewRecord()
        {
            if (!allow_insert)
            {
                MessageBox.Show(MessageUtil.add_exemption, SessionUtil.business_name + " - BIR Prefix No", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Clears any record left in the editor so the new entry starts with id 0 and no
                // token.
                EndEditing();
                ControlUtil.ExpandPanel2(splitContainer1);
                ModulePrefixultraCombo.Focus();
            }
        }

        public int SaveRecords()
        {
            // The prefix and doc type are checked before the entity is built; 0 is returned when
            // either is missing.
            if (_mModulePrefix == string.Empty)
            {
                MessageUtil.Message("Select module prefix.");
                return 0;
            }
            if (!WithConversionradioButton.Checked && !WithoutConversionradioButton.Checked)
            {
                MessageUtil.Message("Select doc type.");
                return 0;
            }

            return SaveBIRPrefixNo();
        }

        public void CancelTransaction()
        {
            // Discards the editor's content only if the user confirms.
            if (MessageUtil.MessageQuestion("Cancel transaction?")) EndEditing();
        }

        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageBox.Show(MessageUtil.delete_exemption, SessionUtil.business_name + " - BIR Prefix No", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (_mBIRPrefixNoId != 0)
            {
                if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
                {
                    // Re-reads the record so the delete sends the stored data together with the
                    // current user's name.
                    BusinessEntities.BIRPrefixNo myBIRPrefixNo = BIRPrefixNoManager.GetItem(_mBIRPrefixNoId);
                    myBIRPrefixNo.mUserFullName = SessionUtil.user_full_name;
                    BIRPrefixNoManager.Delete(myBIRPrefixNo);

                    EndEditing();
                    LoadBIRPrefixNo();
                }
            }
        }

        public void PrintRecords()
        {
            // Shows the denial message when the user lacks print permission.
            if (!allow_print)
            {
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - BIR Prefix No", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #region ultraGrid1
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // A click selects the whole row and cells cannot be edited, so all changes go through
            // the editor panel.
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Rows with index -1 are ignored.
            if (e.Row.Index == -1) return;

            if (!allow_update)
            {
                MessageBox.Show(MessageUtil.edit_exemption, SessionUtil.business_name + " - BIR Prefix No", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Loads a fresh copy by id instead of using the grid's values, so the editor and
                // its token match the stored record.
                LoadFormControlsFromBIRPrefixNo(BIRPrefixNoManager.GetItem((int)e.Row.Cells["mId"].Value));

                ControlUtil.ExpandPanel2(splitContainer1);
                ModulePrefixultraCombo.Focus();
            }
        }

        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Cancels the grid's own removal so a delete key press goes through the permission
            // check, confirmation and manager in DeleteRecords.
            e.Cancel = true;
            DeleteRecords();
        }
        #endregion
        #endregion
        #endregion

        private void leftArrow1__ExpandPanel(object sender, EventArgs e)
        {
            // Reopens the panel only when the user may act on what it holds: insert for a new
            // record ("0"), update for an existing one.
            if (Idlabel.Text == "0" && allow_insert)
                ControlUtil.ExpandPanel2(splitContainer1);
            else if (Idlabel.Text != "0" && allow_update)
                ControlUtil.ExpandPanel2(splitContainer1);
        }

        private void rightArrow1__HidePanel(object sender, EventArgs e)
        {
            // Hides without clearing, so the content is still there when the panel is reopened.
            ControlUtil.HidePanel2(splitContainer1);
        }

        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            SaveRecords();
        }

        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }

        private void NumbertextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key filter for the numeric text boxes, which keeps most non-numeric input out of the
            // long.Parse calls on save.
            ControlUtil.TextBoxNumericInt_KeyPress(sender, e);
        }

        private void Default_Load(object sender, EventArgs e)
        {
            // Permissions are read first because every action and the left-arrow handler check
            // these flags.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, Convert.ToInt32(Modules.BIRPrefixNo));

            // The editor starts hidden until a new record, a double-click or the left arrow opens
            // it.
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.BackColor = ThemeUtil.back_color;

            ControlUtil.TextBoxEnterLeaveEventHandler(this.splitContainer1.Panel2);

            UltraComboUtil.ModuleType(ModulePrefixultraCombo);

            // Runs the same first fill as the paging control's refresh.
            pagingControl1__FillGrid(this, e);
        }
    }
}
