/*
 * Lists company profiles in a paged grid and edits one profile in the collapsible right panel of a
 * split container. On load the form reads the user's permissions and then fills the grid through
 * the paging handlers. Those handlers work out the page count and call LoadCompanyProfile, which
 * fetches one page at an offset of current page times page size. Double-clicking a row loads the
 * stored profile into the controls. Saving copies the controls back into that same held profile,
 * stores it through CompanyProfileManager, then clears the panel and reloads the grid.
 * mCompanyProfile is the state shared by editing and saving, and EndEditing replaces it, so each
 * save after New, Cancel, Save or Delete starts from a fresh profile.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.CompanyProfile
{
    /// <summary>
    /// The company profile: the list on the left, the editor (name, address, report header, pass
    /// codes, report and background logos) on the right.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// The profile in the editor; a new one after New or Save, the stored one after a double click.
        /// </summary>
        private BusinessEntities.CompanyProfile mCompanyProfile = new BusinessEntities.CompanyProfile();

        /// <summary>
        /// Paging state shared by the paging handlers and LoadCompanyProfile; mintTotalRecords and
        /// mintPageCount are recomputed only when the grid is filled again.
        /// </summary>
        private int mintTotalRecords = 0;
        /// <summary>
        /// Zero means the "ALL" page size.
        /// </summary>
        private int mintPageSize = 0;
        private int mintPageCount = 0;
        /// <summary>
        /// Zero-based page index; it is clamped to the range 0 to mintPageCount - 1, or to 0 when
        /// there are no pages.
        /// </summary>
        private int mintCurrentPage = 0;

        /// <summary>
        /// Permission flags; they stay false until Default_Load fills them through
        /// SessionUtil.UserValidate, so every action is refused before that.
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
        private void LoadCompanyProfile()
        {
            // The label is one-based, so page index 0 of 3 pages shows "1 / 3".
            pagingControl1._LabelPage = (mintCurrentPage + 1).ToString() + " / " + mintPageCount.ToString();

            // The offset is page index times page size, so page 2 at size 10 starts at row 20;
            // with the "ALL" size, both the offset and the size passed are 0.
            CompanyProfileCollection col = CompanyProfileManager.GetList(new CompanyProfileCriteria(), string.Empty, mintCurrentPage * mintPageSize, mintPageSize);
            ultraGrid1.SetDataBinding(col, null, true);
            ultraGrid1.Refresh();
        }

        /// <summary>
        /// Returns the id from CompanyProfileManager.Save, or 0 when validation fails or a
        /// concurrency conflict occurs.
        /// </summary>
        private int SaveCompanyProfile()
        {
            // The values are written into the held profile rather than a new one, so a profile
            // opened by double click keeps its own id.
            LoadCompanyProfileFromControls(mCompanyProfile);

            // On failure nothing is stored and the panel stays open with the entered values.
            if (!mCompanyProfile.Validate())
            {
                MessageUtil.Message("Record not saved");
                return 0;
            }
            try
            {
                int id = CompanyProfileManager.Save(mCompanyProfile);
                // EndEditing runs before the reload so the panel is cleared and a fresh profile is
                // ready for the next New.
                EndEditing();
                LoadCompanyProfile();
                return id;
            }
            catch (DBConcurrencyException ex)
            {
                // A concurrency conflict only shows its message, and the editor keeps the unsaved
                // values; other exceptions are not caught here.
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }

        private void LoadCompanyProfileFromControls(BusinessEntities.CompanyProfile myCompanyProfile)
        {
            myCompanyProfile.mName = NametextBox.Text;
            myCompanyProfile.mAddress = AddresstextBox.Text;
            myCompanyProfile.mFaxNo = FaxNotextBox.Text;
            myCompanyProfile.mReportsHeaderName = ReportsHeaderNametextBox.Text;
            myCompanyProfile.mReportsHeaderAddress = ReportsHeaderAddresstextBox.Text;
            myCompanyProfile.mReportsHeaderContact = ReportsHeaderContacttextBox.Text;
            myCompanyProfile.mReportsHeaderInitials = ReportsHeaderInitialstextBox.Text;
            myCompanyProfile.mPassCode = PassCodetextBox.Text;
            myCompanyProfile.mPassCode2 = PassCode2textBox.Text;
            // Empty text is stored as 0; otherwise the text is parsed as an int, and
            // DayAlterationtextBox_KeyPress filters the keys typed into this box.
            myCompanyProfile.mDayAlteration = DayAlterationtextBox.Text == string.Empty ? 0 : int.Parse(DayAlterationtextBox.Text);
            myCompanyProfile.mConnectedInv = ConnectedInvcheckBox.Checked;
            myCompanyProfile.mConInv = ConInvcheckBox.Checked;
            myCompanyProfile.mRemarks = RemarkstextBox.Text;
            // Both logos are stored as bytes converted from the images the picture boxes currently
            // show.
            myCompanyProfile.mReportLogo = FileUtil.ImageToByte(ReportLogopictureBox.Image);
            myCompanyProfile.mBackgroundLogo = FileUtil.ImageToByte(BackgroundLogopictureBox.Image);
            // The session user's full name is stamped on the profile at every save.
            myCompanyProfile.mUserFullName = SessionUtil.user_full_name;
        }

        private void LoadFormControlsFromCompanyProfile(BusinessEntities.CompanyProfile myCompanyProfile)
        {
            // The loaded profile becomes the held one, so the next save writes to it.
            mCompanyProfile = myCompanyProfile;
            Idlabel.Text = myCompanyProfile.mId.ToString();
            NametextBox.Text = myCompanyProfile.mName;
            AddresstextBox.Text = myCompanyProfile.mAddress;
            FaxNotextBox.Text = myCompanyProfile.mFaxNo;
            ReportsHeaderNametextBox.Text = myCompanyProfile.mReportsHeaderName;
            ReportsHeaderAddresstextBox.Text = myCompanyProfile.mReportsHeaderAddress;
            ReportsHeaderContacttextBox.Text = myCompanyProfile.mReportsHeaderContact;
            ReportsHeaderInitialstextBox.Text = myCompanyProfile.mReportsHeaderInitials;
            PassCodetextBox.Text = myCompanyProfile.mPassCode;
            PassCode2textBox.Text = myCompanyProfile.mPassCode2;
            // Zero is shown as "0" and is read back as 0 on save.
            DayAlterationtextBox.Text = myCompanyProfile.mDayAlteration.ToString();
            ConnectedInvcheckBox.Checked = myCompanyProfile.mConnectedInv;
            ConInvcheckBox.Checked = myCompanyProfile.mConInv;
            RemarkstextBox.Text = myCompanyProfile.mRemarks;
            ReportLogopictureBox.Image = ByteToImage(myCompanyProfile.mReportLogo);
            BackgroundLogopictureBox.Image = ByteToImage(myCompanyProfile.mBackgroundLogo);
        }

        /// <summary>
        /// Null or empty data gives no image, which clears the picture box.
        /// </summary>
        private static Image ByteToImage(byte[] data)
        {
            if (data == null || data.Length == 0) return null;
            // The stream is left open because an Image made by Image.FromStream needs its stream
            // for as long as the image is used.
            return Image.FromStream(new MemoryStream(data));
        }

        private void EndEditing()
        {
            // Clears and hides the editor. Setting Idlabel to "0" makes leftArrow1__ExpandPanel
            // check insert rather than update rights.
            ControlUtil.ClearConent(this.splitContainer1.Panel2);
            ControlUtil.HidePanel2(this.splitContainer1);
            Idlabel.Text = "0";
            mCompanyProfile = new BusinessEntities.CompanyProfile();
        }
        #endregion

        #region ICRUD Members
        public void NewRecord()
        {
            // Without insert rights only a message is shown, and any edit in progress is kept.
            if (!allow_insert)
            {
                MessageBox.Show(MessageUtil.add_exemption, SessionUtil.business_name + " - Company Profile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                EndEditing();
                ControlUtil.ExpandPanel2(splitContainer1);
                NametextBox.Focus();
            }
        }

        public int SaveRecords()
        {
            // A name is required before the profile's own validation runs.
            if (NametextBox.Text == string.Empty)
            {
                MessageUtil.Message("Enter name.");
                return 0;
            }
            return SaveCompanyProfile();
        }

        public void CancelTransaction()
        {
            // Editing ends only if the user confirms, and nothing is saved either way.
            if (MessageUtil.MessageQuestion("Cancel transaction?")) EndEditing();
        }

        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageBox.Show(MessageUtil.delete_exemption, SessionUtil.business_name + " - Company Profile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (ultraGrid1.ActiveRow != null)
            {
                if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
                {
                    // The profile is fetched again by the active row's hidden mId cell, then the
                    // user's name is stamped on it before deletion.
                    BusinessEntities.CompanyProfile myCompanyProfile = CompanyProfileManager.GetItem((int)ultraGrid1.ActiveRow.Cells["mId"].Value);
                    myCompanyProfile.mUserFullName = SessionUtil.user_full_name;
                    CompanyProfileManager.Delete(myCompanyProfile);
                    // The editor is cleared even when it held a different profile than the one
                    // deleted.
                    EndEditing();
                    LoadCompanyProfile();
                }
            }
        }

        /// <summary>
        /// Only the refusal message is implemented; with print rights the call does nothing.
        /// </summary>
        public void PrintRecords()
        {
            if (!allow_print)
            {
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - Company Profile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Events
        private void Default_Load(object sender, EventArgs e)
        {
            // Permissions are read for the Modules.Logistics module and written into the flags by
            // reference.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, Convert.ToInt32(Modules.Logistics));

            // The editor starts collapsed and opens only through New, a double click or the left
            // arrow.
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.BackColor = ThemeUtil.back_color;
            ControlUtil.TextBoxEnterLeaveEventHandler(this.splitContainer1.Panel2);

            // The fill handler is called directly so the first page loads with the paging
            // control's current page size.
            pagingControl1__FillGrid(this, e);
        }

        private void pagingControl1__FillGrid(object sender, EventArgs e)
        {
            // "ALL" becomes page size 0; any other value is parsed as an int.
            mintPageSize = pagingControl1._PageSize == "ALL" ? 0 : int.Parse(pagingControl1._PageSize);
            mintTotalRecords = CompanyProfileManager.SelectCountForGetList(new CompanyProfileCriteria());

            if (mintPageSize != 0)
            {
                // Rounds up: 25 records at 10 per page give 2 pages plus a remainder of 5, so 3
                // pages. With 0 records the count is 0 and the label reads "1 / 0".
                mintPageCount = mintTotalRecords / mintPageSize;
                if (mintTotalRecords % mintPageSize > 0) mintPageCount++;
            }
            else
                mintPageCount = 1;

            // The view goes back to the first page because the page size or record count may have
            // changed.
            mintCurrentPage = 0;
            LoadCompanyProfile();
        }

        private void pagingControl1__FirstRecord(object sender, EventArgs e)
        {
            mintCurrentPage = 0;
            LoadCompanyProfile();
        }

        private void pagingControl1__PreviousRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage - 1;
            if (mintCurrentPage < 0) mintCurrentPage = 0;
            LoadCompanyProfile();
        }

        private void pagingControl1__NextRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage + 1;
            // Math.Max keeps the index at 0 when the page count is 0.
            if (mintCurrentPage > mintPageCount - 1) mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadCompanyProfile();
        }

        private void pagingControl1__LastRecord(object sender, EventArgs e)
        {
            mintCurrentPage = Math.Max(mintPageCount - 1, 0);
            LoadCompanyProfile();
        }

        private void leftArrow1__ExpandPanel(object sender, EventArgs e)
        {
            // Id "0" means a new profile, which needs insert rights; a loaded profile needs update
            // rights. Without the matching right the panel stays closed.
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
            // The returned id is not used here.
            SaveRecords();
        }

        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }

        private void DayAlterationtextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            ControlUtil.TextBoxNumericInt_KeyPress(sender, e);
        }

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // Clicks select whole rows and cells are read-only, so edits go only through the
            // editor panel.
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Rows with index -1 are ignored, so GetItem is called only for rows that have a
            // position in the list.
            if (e.Row.Index == -1) return;

            if (!allow_update)
            {
                MessageBox.Show(MessageUtil.edit_exemption, SessionUtil.business_name + " - Company Profile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                LoadFormControlsFromCompanyProfile(CompanyProfileManager.GetItem((int)e.Row.Cells["mId"].Value));
                ControlUtil.ExpandPanel2(splitContainer1);
                NametextBox.Focus();
            }
        }

        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // The grid's own deletion is cancelled and routed through DeleteRecords, so the delete
            // permission and the confirmation apply.
            e.Cancel = true;
            DeleteRecords();
        }

        private void ReportLogopictureBox_Click(object sender, EventArgs e)
        {
            LoadLogo(ReportLogopictureBox);
        }

        private void BackgroundLogopictureBox_Click(object sender, EventArgs e)
        {
            LoadLogo(BackgroundLogopictureBox);
        }

        /// <summary>
        /// Shared by both logo boxes. If the dialog is cancelled, the current image stays. A chosen
        /// file is read to bytes and shown through ByteToImage, and it is saved only with the next
        /// save.
        /// </summary>
        private void LoadLogo(PictureBox myPictureBox)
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
