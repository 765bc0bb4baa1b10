/*
 * Lists company records page by page in a grid on the left panel and edits one record in the right
 * panel. Default_Load reads the user's permissions, fills the currency combo and runs the
 * fill-grid handler, which sets the page size and page count that the navigation handlers and
 * LoadCompanyNames rely on. A double click loads a stored record into the editor and into
 * mCompanyNames. A save copies the controls back into that entity, validates it, stores it through
 * CompanyNamesManager, then resets the editor with EndEditing and reloads the current page.
 * Deletes from the grid are sent to DeleteRecords, and the grid's own row removal is cancelled.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.ChartOfAccount.CompanyNames
{
    /// <summary>
    /// The company names with the fields their reports print in the header.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// The company in the editor; a new one after New or Save, the stored one after a double click.
        /// </summary>
        private BusinessEntities.CompanyNames mCompanyNames = new BusinessEntities.CompanyNames();

        /// <summary>
        /// Paging state shared by the handlers: pagingControl1__FillGrid sets the size, total and
        /// count, and each navigation handler keeps mintCurrentPage within 0 to mintPageCount - 1
        /// before LoadCompanyNames reads it.
        /// </summary>
        private int mintTotalRecords = 0;
        private int mintPageSize = 0;
        private int mintPageCount = 0;
        private int mintCurrentPage = 0;

        /// <summary>
        /// Permission flags filled by reference in Default_Load; they start false, so before Load
        /// runs, new, edit, delete, print and panel expansion are all refused.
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

        #region Methods
        private void LoadCompanyNames()
        {
            // The label is 1-based: with mintCurrentPage 0 and 3 pages it reads "1 / 3".
            pagingControl1._LabelPage = (mintCurrentPage + 1).ToString() + " / " + mintPageCount.ToString();

            // The row offset is page index times page size; for example, page index 2 with size 20
            // starts at row 40.
            CompanyNamesCollection col = CompanyNamesManager.GetList(new CompanyNamesCriteria(), string.Empty, mintCurrentPage * mintPageSize, mintPageSize);
            // The true argument hides entity properties that have no column in the designer band,
            // so only the seven configured columns appear.
            ultraGrid1.SetDataBinding(col, null, true);
            ultraGrid1.Refresh();
        }

        /// <summary>
        /// Returns the saved id, or 0 when validation or a concurrency conflict stops the save;
        /// SaveRecords passes this 0 on as its failure value.
        /// </summary>
        private int SaveCompanyNames()
        {
            // Writes into the entity already held, so a record opened by double click keeps its
            // mId and is updated, while the fresh entity left by EndEditing is inserted.
            LoadCompanyNamesFromControls(mCompanyNames);

            if (!mCompanyNames.Validate())
            {
                MessageUtil.Message("Record not saved");
                return 0;
            }
            try
            {
                // EndEditing and the reload run only after a successful save, so a failed save
                // leaves the panel open with the typed values. Only DBConcurrencyException is
                // caught here; other exceptions propagate.
                int id = CompanyNamesManager.Save(mCompanyNames);
                EndEditing();
                LoadCompanyNames();
                return id;
            }
            catch (DBConcurrencyException ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }

        /// <summary>
        /// An empty currency combo becomes id 0, the reverse of the mapping in
        /// LoadFormControlsFromCompanyNames. The header images are turned into bytes, and the
        /// current user's name is stamped on the entity.
        /// </summary>
        private void LoadCompanyNamesFromControls(BusinessEntities.CompanyNames myCompanyNames)
        {
            myCompanyNames.mCode = CodetextBox.Text;
            myCompanyNames.mName = NametextBox.Text;
            myCompanyNames.mRdo = RdotextBox.Text;
            myCompanyNames.mRegisteredAddress = RegisteredAddresstextBox.Text;
            myCompanyNames.mRegisteredZipcode = RegisteredZipcodetextBox.Text;
            myCompanyNames.mReportName = ReportNametextBox.Text;
            myCompanyNames.mReportAddress = ReportAddresstextBox.Text;
            myCompanyNames.mReportContactNo = ReportContactNotextBox.Text;
            myCompanyNames.mReportTinNo = ReportTinNotextBox.Text;
            myCompanyNames.mCurrencyId = CurrencyultraCombo.Value == null ? 0 : (int)CurrencyultraCombo.Value;
            myCompanyNames.mCmap = CmaptextBox.Text;
            myCompanyNames.mDmap = DmaptextBox.Text;
            myCompanyNames.mHmap = HmaptextBox.Text;
            myCompanyNames.mRequiredBank = RequiredBankcheckBox.Checked;
            myCompanyNames.mAutoApApprovedRr = AutoApApprovedRrcheckBox.Checked;
            myCompanyNames.mHeaderReport = FileUtil.ImageToByte(HeaderReportpictureBox.Image);
            myCompanyNames.mHeaderReport2 = FileUtil.ImageToByte(HeaderReport2pictureBox.Image);
            myCompanyNames.mUserFullName = SessionUtil.user_full_name;
        }

        /// <summary>
        /// Replacing mCompanyNames makes a later save update this record. Idlabel carries the id so
        /// the expand arrow can tell a stored record from a new one.
        /// </summary>
        private void LoadFormControlsFromCompanyNames(BusinessEntities.CompanyNames myCompanyNames)
        {
            mCompanyNames = myCompanyNames;
            Idlabel.Text = myCompanyNames.mId.ToString();
            CodetextBox.Text = myCompanyNames.mCode;
            NametextBox.Text = myCompanyNames.mName;
            RdotextBox.Text = myCompanyNames.mRdo;
            RegisteredAddresstextBox.Text = myCompanyNames.mRegisteredAddress;
            RegisteredZipcodetextBox.Text = myCompanyNames.mRegisteredZipcode;
            ReportNametextBox.Text = myCompanyNames.mReportName;
            ReportAddresstextBox.Text = myCompanyNames.mReportAddress;
            ReportContactNotextBox.Text = myCompanyNames.mReportContactNo;
            ReportTinNotextBox.Text = myCompanyNames.mReportTinNo;
            // Id 0 clears the combo instead of selecting a currency with that id.
            CurrencyultraCombo.Value = myCompanyNames.mCurrencyId == 0 ? null : (object)myCompanyNames.mCurrencyId;
            CmaptextBox.Text = myCompanyNames.mCmap;
            DmaptextBox.Text = myCompanyNames.mDmap;
            HmaptextBox.Text = myCompanyNames.mHmap;
            RequiredBankcheckBox.Checked = myCompanyNames.mRequiredBank;
            AutoApApprovedRrcheckBox.Checked = myCompanyNames.mAutoApApprovedRr;
            HeaderReportpictureBox.Image = ByteToImage(myCompanyNames.mHeaderReport);
            HeaderReport2pictureBox.Image = ByteToImage(myCompanyNames.mHeaderReport2);
        }

        /// <summary>
        /// Null or empty data gives no image, so a record without a header clears the picture box.
        /// The MemoryStream stays open because an Image built by Image.FromStream needs its stream
        /// for as long as the image lives.
        /// </summary>
        private static Image ByteToImage(byte[] data)
        {
            if (data == null || data.Length == 0) return null;
            return Image.FromStream(new MemoryStream(data));
        }

        private void EndEditing()
        {
            // Clears and hides the editor, resets the id to "0" and holds a fresh entity, so the
            // next save inserts instead of overwriting the last record.
            ControlUtil.ClearConent(this.splitContainer1.Panel2);
            ControlUtil.HidePanel2(this.splitContainer1);
            Idlabel.Text = "0";
            mCompanyNames = new BusinessEntities.CompanyNames();
        }
        #endregion

        #region ICRUD Members
        public void NewRecord()
        {
            if (!allow_insert)
            {
                MessageBox.Show(MessageUtil.add_exemption, SessionUtil.business_name + " - Company Names", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Resets first so no values from a previously opened record carry into the new
                // one.
                EndEditing();
                ControlUtil.ExpandPanel2(splitContainer1);
                CodetextBox.Focus();
            }
        }

        public int SaveRecords()
        {
            // Code and name must be non-empty before entity validation runs; otherwise the method
            // reports the missing field and returns 0 without saving.
            if (CodetextBox.Text == string.Empty)
            {
                MessageUtil.Message("Enter code.");
                return 0;
            }
            if (NametextBox.Text == string.Empty)
            {
                MessageUtil.Message("Enter name.");
                return 0;
            }
            return SaveCompanyNames();
        }

        public void CancelTransaction()
        {
            // The editor is reset only when the user confirms; declining keeps the edits.
            if (MessageUtil.MessageQuestion("Cancel transaction?")) EndEditing();
        }

        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageBox.Show(MessageUtil.delete_exemption, SessionUtil.business_name + " - Company Names", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (ultraGrid1.ActiveRow != null)
            {
                if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
                {
                    // Refetches the record by the hidden mId cell instead of using the row's data,
                    // then stamps the user name before deleting.
                    BusinessEntities.CompanyNames myCompanyNames = CompanyNamesManager.GetItem((int)ultraGrid1.ActiveRow.Cells["mId"].Value);
                    myCompanyNames.mUserFullName = SessionUtil.user_full_name;
                    CompanyNamesManager.Delete(myCompanyNames);
                    // Also drops any record open in the editor, since it may be the one just
                    // deleted.
                    EndEditing();
                    LoadCompanyNames();
                }
            }
        }

        public void PrintRecords()
        {
            if (!allow_print)
            {
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - Company Names", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Events
        private void Default_Load(object sender, EventArgs e)
        {
            // Fills all ten flags for the same module value the plugin reports to the host.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, Convert.ToInt32(Modules.Special));

            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.BackColor = ThemeUtil.back_color;
            ControlUtil.TextBoxEnterLeaveEventHandler(this.splitContainer1.Panel2);

            // Fills the currency list before any record is loaded, so stored currency ids have
            // values to select.
            UltraComboUtil.Currency(CurrencyultraCombo);

            pagingControl1__FillGrid(this, e);
        }

        private void pagingControl1__FillGrid(object sender, EventArgs e)
        {
            // "ALL" maps to size 0, which gives one page, and LoadCompanyNames then asks for
            // offset 0 and count 0.
            mintPageSize = pagingControl1._PageSize == "ALL" ? 0 : int.Parse(pagingControl1._PageSize);
            mintTotalRecords = CompanyNamesManager.SelectCountForGetList(new CompanyNamesCriteria());

            if (mintPageSize != 0)
            {
                // Ceiling division: 45 records at size 20 gives 2 full pages plus a remainder of
                // 5, so 3 pages.
                mintPageCount = mintTotalRecords / mintPageSize;
                if (mintTotalRecords % mintPageSize > 0) mintPageCount++;
            }
            else
                mintPageCount = 1;

            // Returns to the first page because a changed size or total can leave the old index
            // past the end.
            mintCurrentPage = 0;
            LoadCompanyNames();
        }

        private void pagingControl1__FirstRecord(object sender, EventArgs e)
        {
            mintCurrentPage = 0;
            LoadCompanyNames();
        }

        private void pagingControl1__PreviousRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage - 1;
            if (mintCurrentPage < 0) mintCurrentPage = 0;
            LoadCompanyNames();
        }

        private void pagingControl1__NextRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage + 1;
            // Clamps at the last page. Math.Max keeps the index at 0 when there are no records: 0
            // records give 0 pages, and 0 - 1 would be -1.
            if (mintCurrentPage > mintPageCount - 1) mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadCompanyNames();
        }

        private void pagingControl1__LastRecord(object sender, EventArgs e)
        {
            mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadCompanyNames();
        }

        private void leftArrow1__ExpandPanel(object sender, EventArgs e)
        {
            // Idlabel "0" means a new record, which needs insert permission; any other id needs
            // update permission. Without the matching flag the arrow does nothing.
            if (Idlabel.Text == "0" && allow_insert)
                ControlUtil.ExpandPanel2(splitContainer1);
            else if (Idlabel.Text != "0" && allow_update)
                ControlUtil.ExpandPanel2(splitContainer1);
        }

        private void rightArrow1__HidePanel(object sender, EventArgs e)
        {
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

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (e.Row.Index == -1) return;

            if (!allow_update)
            {
                MessageBox.Show(MessageUtil.edit_exemption, SessionUtil.business_name + " - Company Names", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Loads the stored record by the hidden mId cell, so the editor shows the saved
                // values instead of the grid's copy.
                LoadFormControlsFromCompanyNames(CompanyNamesManager.GetItem((int)e.Row.Cells["mId"].Value));
                ControlUtil.ExpandPanel2(splitContainer1);
                CodetextBox.Focus();
            }
        }

        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            DeleteRecords();
            // Always cancelled, so the grid never removes rows itself; the list changes only
            // through the reload in DeleteRecords.
            e.Cancel = true;
        }

        private void HeaderReportpictureBox_Click(object sender, EventArgs e)
        {
            LoadHeader(HeaderReportpictureBox);
        }

        private void HeaderReport2pictureBox_Click(object sender, EventArgs e)
        {
            LoadHeader(HeaderReport2pictureBox);
        }

        /// <summary>
        /// Shared by both header picture boxes. Cancelling the dialog keeps the current image, and
        /// a chosen image is stored only when the record is saved.
        /// </summary>
        private void LoadHeader(PictureBox myPictureBox)
        {
            using (OpenFileDialog myOpenFileDialog = new OpenFileDialog())
            {
                myOpenFileDialog.Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif";
                if (myOpenFileDialog.ShowDialog() == DialogResult.OK)
                    myPictureBox.Image = ByteToImage(FileUtil.ReadFile(myOpenFileDialog.FileName));
            }
        }
        #endregion
    }
}
