/*
 * Manages the supplier side of a canvass form: supplier rows for each item, sign-off buttons,
 * status colours in the canvass list, and status filters. Supplier rows come back from an
 * AddSupplierForm through its FormClosing handler. They are merged into the binding list behind
 * SupplierdataGridView and into the CanvassDetail that the dialog was opened for. InitializeRow
 * paints the mNumber cell of each canvass row by status, and FilteredData then shows or hides rows
 * by comparing those painted colours, so filtering relies on rows having been initialized first.
 * Maintenance dialogs opened from the combo editor buttons report a new id in their closing
 * handlers, which reload the combo and select that id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PdfiumViewer;
using System.Drawing.Printing;

//Application Specific
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Maintenance;
using Vellaza.Solrenex.Supplier;
using Vellaza.Solrenex.Utilities;

using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using UltraComboUtil = Vellaza.Solrenex.Utilities.UltraComboUtil;


namespace Vellaza.Solrenex.Procurement.Canvass
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater, IPermissionProvider
    {
        #region CheckingForPendingITForm

        /// <summary>
        /// Runs when an AddSupplierForm closes. A null mCanvassDetailSupplier means nothing was
        /// entered, so nothing changes. Otherwise the supplier is added to the grid's list, its
        /// unit is copied to the matching item row, and it is appended to the dialog's
        /// CanvassDetail collection.
        /// </summary>
        private void SupplierCanvassForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            AddSupplierForm supplierForm = (AddSupplierForm)sender;

            //Check for empty form
            if (supplierForm.mCanvassDetailSupplier == null)
                return;


            //New item added
            CanvassDetailSupplier newCanvassSupplier = supplierForm.mCanvassDetailSupplier;

            // Starts from an empty list so the first supplier can be added while the grid has no
            // data source yet; an existing source is cast to this same list type.
            SortableBindingList<CanvassDetailSupplier> canvassDetailSupplierCollection = new SortableBindingList<CanvassDetailSupplier>();

            //Add to datagridview binding source
            if (SupplierdataGridView.DataSource != null)
                canvassDetailSupplierCollection = (SortableBindingList<CanvassDetailSupplier>)SupplierdataGridView.DataSource;

            // detect duplicate supplier for the same product
            var has_duplicate_supplier_same_product = canvassDetailSupplierCollection.Any(x => x.mSupplierId == newCanvassSupplier.mSupplierId && x.mProductName == newCanvassSupplier.mProductName);
            if (has_duplicate_supplier_same_product == true)
                return;
            canvassDetailSupplierCollection.Add(newCanvassSupplier);

            // Keeping AutoGenerateColumns off preserves the designer columns when the data source
            // is assigned again.
            SupplierdataGridView.AutoGenerateColumns = false;
            SupplierdataGridView.DataSource = canvassDetailSupplierCollection;
            SupplierdataGridView.Refresh();

            //Assign the Unit to the datagridview1 
            foreach (DataGridViewRow row in ItemsdataGridView.Rows)
            {
                // Rows with no bound item give null here and are skipped.
                CanvassDetail canvassDetail = (CanvassDetail)row.DataBoundItem;
                if (canvassDetail != null)
                {
                    // Only the first item row whose product name matches takes the supplier's
                    // unit, because of the break.
                    if (canvassDetail.mProductName == newCanvassSupplier.mProductName)
                    {
                        canvassDetail.mUnitId = newCanvassSupplier.mUnitId;
                        break;
                    }
                }
            }
            ItemsdataGridView.Refresh();

            //Add into datasource
            CanvassDetail getCanvassDetail = supplierForm.mCanvassDetail;
            // The detail's collection is created on first use, so the first supplier for a detail
            // can still be stored.
            if (getCanvassDetail.mCanvassDetailSupplierCollection == null)
                getCanvassDetail.mCanvassDetailSupplierCollection = new CanvassDetailSupplierCollection();

            getCanvassDetail.mCanvassDetailSupplierCollection.Add(newCanvassSupplier);
        }

        #endregion

        #region Supplier Datagridview Event
        /// <summary>
        /// Handles the delete column of the supplier grid. The row's bound item is added to
        /// deleted_canvass_items and the row is removed from the grid, after a confirmation prompt.
        /// </summary>
        private void SupplierdataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column index -1 is the row header, which has no column name to look up. Row index -1
            // is the column header, which has no row to act on.
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
                return;

            string columnName = SupplierdataGridView.Columns[e.ColumnIndex].Name;

            CanvassDetailSupplier oCanvassDetailSupplier = null;

            if (SupplierdataGridView.CurrentRow != null && SupplierdataGridView.CurrentRow.DataBoundItem != null)
                oCanvassDetailSupplier = (CanvassDetailSupplier)SupplierdataGridView.CurrentRow.DataBoundItem;
            else
                return;

            if (columnName == "mDeleteCanvass")
            {
                // Only rows already stored (mId above zero) need delete permission; a row added in
                // this session can be removed without it.
                if (oCanvassDetailSupplier.mId > 0)
                {

                    if (allow_delete != true)
                    {
                        MessageUtil.NotAllowedDeleteAccess();
                        return;
                    }
                }

                DataGridViewRow selectedRow = SupplierdataGridView.Rows[e.RowIndex];
                string supplierName = selectedRow.Cells["mSupplierName"].Value.ToString();

                if (MessageUtil.MessageQuestion(string.Format("Do you want to delete this Supplier Name: {0}?", supplierName)))
                {

                    // deleted_canvass_items is created on first use and receives the removed item
                    // before its row leaves the grid.
                    if (deleted_canvass_items == null)
                        deleted_canvass_items = new CanvassDetailSupplierCollection();

                    deleted_canvass_items.Add(oCanvassDetailSupplier);

                    // CurrentRow is removed, which is the row whose bound item was just recorded;
                    // e.RowIndex only supplied the name shown in the prompt.
                    SupplierdataGridView.Rows.Remove(SupplierdataGridView.CurrentRow);
                }
            }
        }




        private void SupplierdataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView gridView = (DataGridView)sender;
            string columnName = gridView.Columns[e.ColumnIndex].Name;

            // The bound item supplies quantity and price, and the product is written into the
            // mAmount cell of the edited row.
            CanvassDetailSupplier item = (CanvassDetailSupplier)gridView.CurrentRow.DataBoundItem;

            // Amount is recomputed when the price or quantity cell is edited, as quantity × price. For
            // example, 5 × 120.50 gives 602.50.
            if (columnName == "mPrice" || columnName == "mSupplierQuantity")
                gridView.Rows[e.RowIndex].Cells["mAmount"].Value = item.mSupplierQuantity * item.mPrice;

        }


        #endregion


        private void ApprovedBytextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void DepartmentultraCombo_ValueChanged(object sender, EventArgs e)
        {
           
        }

        #region Pre-coloring
        /// <summary>
        /// Colours the mNumber cell of each canvass row by its sign-off state. The branches are
        /// tested in order and the first match wins. For example, a row that is checked but not
        /// approved and not cancelled turns Orange. A row whose id is in the processed list turns
        /// SteelBlue even when approved, because that test comes before the ForestGreen one.
        /// </summary>
        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            //To determine whether this row should be transactional or not
            List<int> idsToLock = CanvassDB.GetProcessedInPRIds();

            //Get the value of rows
            Vellaza.Solrenex.BusinessEntities.Canvass canvass = (Vellaza.Solrenex.BusinessEntities.Canvass)e.Row.ListObject;

            //For Canvassing status

            //Requested but Not yet Approved by Administrator
            if (canvass.mPreparedById > 0 && canvass.mCheckedById == 0 && canvass.mApprovedById == 0 && canvass.mStatus == "For Canvassing" && string.IsNullOrEmpty(canvass.mCancelledBy))//White
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.White;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.Black;
            }
            else if (canvass.mPreparedById > 0 && canvass.mCheckedById == 0 && canvass.mApprovedById == 0 && canvass.mStatus == "For Checking" && string.IsNullOrEmpty(canvass.mCancelledBy))//peach
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.FromArgb(255, 204, 153);
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.Black;
            }
            else if (canvass.mApprovedById == 0 && canvass.mPreparedById > 0 && canvass.mCheckedById > 0 && string.IsNullOrEmpty(canvass.mCancelledBy))//PEACH YELLOW
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.Orange;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }


            //Purchase Order Exist than SOME BLUE
            else if (idsToLock.Contains(canvass.mId))//custom blue
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.SteelBlue;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }

            //Approved but No PO Yet Exist
            else if (canvass.mApprovedById > 0 && idsToLock.Contains(canvass.mId) == false && string.IsNullOrEmpty(canvass.mCancelledBy))//green for Approval[Ready to Purchase]
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.ForestGreen;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }


            //Cancelled Status
            if (string.IsNullOrEmpty(canvass.mCancelledBy) == false)
            {
                e.Row.Cells["mNumber"].Appearance.BackColor = Color.OrangeRed;
                e.Row.Cells["mNumber"].Appearance.ForeColor = Color.White;
            }

            // The count published is the whole grid's row count, not the number of visible rows.
            UpdateRowCount(ultraGrid1.Rows.Count);
        }

        #endregion        


        #region Button Validation 
        /// <summary>
        /// Approval is refused without the approve permission, when the transaction is already
        /// approved, or when it has not been checked yet. Admins and superadmins sign and save at
        /// once; other users get a LoginCredentials dialog whose closing goes to
        /// Credentials_FormClosing.
        /// </summary>
        private void ApprovedpictureBox_Click(object sender, EventArgs e)
        {
            Vellaza.Pelnonix.BusinessEntities.User oUser = Vellaza.Pelnonix.Bll.UserManager.GetItem(Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId);

            if (allow_approved == false)
            {
                MessageUtil.CredentialLoginSign(TransactionNotextBox.Text, "approve");
            }
            else if (string.IsNullOrEmpty(ApprovedBytextBox.Text) == false)
            {
                MessageUtil.Message("This transaction is already approved by: " + ApprovedBytextBox.Text);
            }
            else if (string.IsNullOrEmpty(CheckedBytextBox.Text) == true)
            {
                MessageUtil.Message("Cannot approved this transaction. \n Check the transaction first.");
            }
            else
            {
                // clickedTextBox is set to the approve box before either branch; the check action
                // sets it to its own box and uses the same Credentials_FormClosing handler.
                clickedTextBox = ApprovedBytextBox;
                if (oUser.mCheckIfAdmin == true || oUser.mCheckIfSuperadmin == true)
                {
                    // The session user's name and id go into the approved-by box and label before
                    // SaveRecords runs, so the save sees the new sign-off.
                    ApprovedBytextBox.Text = Vellaza.Solrenex.Utilities.SessionUtil.mUser.mUsername.ToString();
                    ApprovedByIdlabel.Text = Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId.ToString();
                    MessageUtil.TransactApproved(TransactionNotextBox.Text);
                    SaveRecords();
                }
                else
                {
                    LoginCredentials oLoginCredentialsForm = new LoginCredentials();
                    oLoginCredentialsForm.FormClosing += new FormClosingEventHandler(Credentials_FormClosing);
                    oLoginCredentialsForm.ShowDialog();
                }
            }
        }
        #endregion


        #region IRowCountUpdater
        /// <summary>
        /// Shows only the canvass rows whose mNumber cell carries the colour for filter_by, then
        /// publishes the number of rows left visible. With "For Approval", Orange rows stay visible
        /// and the others are hidden, so three Orange rows give a count of 3.
        /// </summary>
        private void FilteredData(string filter_by)
        {
            // These colours must be built the same way InitializeRow builds them, because Color
            // equality also compares whether a colour is named; Color.Orange and
            // FromArgb(255,165,0) are not equal. "Requested" maps to SteelBlue, the colour
            // InitializeRow gives ids in the processed list.
            var textToStatus = new Dictionary<string, Color>
        {
            { "For Canvassing", Color.White },
            { "For Checking", Color.FromArgb(255, 204, 153) },
            { "For Approval", Color.Orange },
            { "Approved", Color.ForestGreen },
            { "Cancelled", Color.OrangeRed },
            { "Requested", Color.SteelBlue },
        };

            int rows_count = 0;

            // "All" unhides every row and then clicks the search button, so the count is taken
            // after that search has run.
            if (filter_by == "All")
            {
                foreach (UltraGridRow row in ultraGrid1.Rows)
                {
                    row.Hidden = false;
                }

                searchbutton.PerformClick();
                rows_count = ultraGrid1.Rows.Count;
            }
            else
            {
                Color color;

                if ((textToStatus.ContainsKey(filter_by)))
                {
                    color = textToStatus[filter_by];

                    foreach (UltraGridRow row in ultraGrid1.Rows)
                    {
                        if (row.Cells["mNumber"].Appearance.BackColor == color)
                        {
                            row.Hidden = false;
                            rows_count++;
                        }
                        else
                        {
                            row.Hidden = true;
                        }
                    }
                }
                else //Special Filter
                {
                   // A filter name missing from the dictionary hides nothing and counts all rows.
                   foreach (UltraGridRow row in ultraGrid1.Rows)
                    {                       
                            row.Hidden = false;
                            rows_count++;
                    }
                }
            }

            UpdateRowCount(rows_count);
        }

        public void UpdateRowCount(int rowCount)
        {
            // The count is stored in shared session state as text with group separators, for
            // example 1234 becomes "1,234" under a culture that groups with commas.
            Vellaza.Pelnonix.Utilities.SessionUtil.mDatarowsCount = rowCount.ToString("N0");
        }

        /// <summary>
        /// When the canvass list takes focus, it publishes its row count, marks the canvass module
        /// as active in the session, and refreshes permissions.
        /// </summary>
        private void DataTable_EnterFocused(object sender, System.EventArgs e)
        {
            UpdateRowCount(ultraGrid1.Rows.Count);
            Vellaza.Pelnonix.Utilities.SessionUtil.mModuleActiveInMasterForm = Convert.ToInt32(Vellaza.Solrenex.BusinessEntities.Modules.Canvass);

            UpdatePermissions();
        }

        private void ItemsdataGridView_Enter(object sender, EventArgs e)
        {
            UpdateRowCount(ItemsdataGridView.Rows.Count);
        }

        private void SupplierdataGridView_Enter(object sender, EventArgs e)
        {
            UpdateRowCount(SupplierdataGridView.Rows.Count);
        }

        #endregion


        /// <summary>
        /// Same flow as approval, but the check sign-off has no earlier step to require: it is
        /// refused only without permission or when already checked.
        /// </summary>
        private void CheckedpictureBox_Click(object sender, EventArgs e)
        {
            Vellaza.Pelnonix.BusinessEntities.User oUser = Vellaza.Pelnonix.Bll.UserManager.GetItem(Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId);

            if (allow_checked == false)
            {
                MessageUtil.CredentialLoginSign(TransactionNotextBox.Text, "check");
            }
            else if (string.IsNullOrEmpty(CheckedBytextBox.Text) == false)
            {
                MessageUtil.Message(TransactionNotextBox.Text + " is already checked by: " + CheckedBytextBox.Text);
            }
            else
            {
                clickedTextBox = CheckedBytextBox;

                if (oUser.mCheckIfAdmin == true || oUser.mCheckIfSuperadmin == true)
                {
                    CheckedBytextBox.Text = Vellaza.Solrenex.Utilities.SessionUtil.mUser.mUsername.ToString();
                    CheckedByIdlabel.Text = Vellaza.Solrenex.Utilities.SessionUtil.mUser.mId.ToString();
                    MessageUtil.TransactChecked(TransactionNotextBox.Text);
                    SaveRecords();
                }
                else
                {
                    LoginCredentials oLoginCredentialsForm = new LoginCredentials();
                    oLoginCredentialsForm.FormClosing += new FormClosingEventHandler(Credentials_FormClosing);
                    oLoginCredentialsForm.ShowDialog();
                }
            }
        }

        #region ForIT Form

        /// <summary>
        /// The quantity field changes only when the dialog was accepted; closing it any other way
        /// keeps the previous value.
        /// </summary>
        private void QtyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            QuantityForm form = (QuantityForm)sender;
            if (form.mAccept == true)
            {
                quantity = form.mQuantity;
            }
        }

        #endregion

        /// <summary>
        /// Opens a product registration form for each given item row, one after another. Invoke
        /// runs the block on the UI thread and waits for it, so registrationCompleted holds the
        /// result of the dialog just closed when it is tested.
        /// </summary>
        private void RegisterItems(List<DataGridViewRow> itemsToRegister)
        {
            bool registrationCompleted = false;

            foreach (var row in itemsToRegister)
            {
                // The product form is set up as a fixed tool window and given the current project,
                // phase, description and department. It is marked as coming from canvass
                // registration.
                this.Invoke((Action)(() =>
                {
                    Vellaza.Solrenex.Product.Default productForm = new Vellaza.Solrenex.Product.Default();
                    productForm.Default_Load(null, null);
                    productForm.MaximizeBox = false;
                    productForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    productForm.expandPanelControl1.Visible = false;
                    productForm.collapsePanelControl1.Visible = false;
                    productForm.Resetbutton.Visible = false;

                    productForm.mICRUDToServer = true;
                    productForm._ProjectId = ControlUtil.UltraComboReturnValue(ProjectultraCombo);
                    productForm._ProjectPhaseId = ControlUtil.UltraComboReturnValue(ProjectPhaseultraCombo);
                    productForm._ProjectDescriptionId = ControlUtil.UltraComboReturnValue(ProjectDescriptionultraCombo);
                    productForm._DepartmentId = ControlUtil.UltraComboReturnValue(DepartmentultraCombo);

                    productForm.NametextBox.Enabled = false; // Disable text field if needed
                    productForm._SelectedItemType = "Item";
                    productForm._IsFromCanvassReg = true;

                    // Retrieve cell values for auto-population
                    string productName = Convert.ToString(row.Cells["mProductName"].Value);
                    // Convert.ToInt32 turns a null cell into 0, so a missing unit or currency
                    // reads as zero.
                    int unitId = Convert.ToInt32(row.Cells["mUnitId"].Value);
                    int currencyId = Convert.ToInt32(row.Cells["mCurrencyId"].Value);
                    int cellMId = Convert.ToInt32(row.Cells["mId"].Value);
                    // Values are passed only when at least one of name, unit or currency is set.
                    // If all are empty or zero, the form opens without pre-filled values and
                    // without the detail id.
                    if (!string.IsNullOrEmpty(productName) || unitId != 0 || currencyId != 0)
                    {
                        productForm._CurrencyId = currencyId;
                        productForm._UnitId = unitId;
                        productForm._ItemFromCanvass = productName;
                        productForm._FromCanvassDetilIdItem = cellMId;
                    }

                    productForm.ShowDialog();

                    registrationCompleted = productForm._RegistrationCompleted;
                }));

                if (registrationCompleted)
                    MessageUtil.ItemSaved(Convert.ToString(row.Cells["mProductName"].Value.ToString()));
            }
        }
        /// <summary>
        /// Fills the unit combo column of the items grid with "None" (id 0) followed by each stored
        /// unit. The leading entry gives a unit id of 0 a matching item, which a combo cell needs
        /// to show its value.
        /// </summary>
        public void Fetch_Unit()
        {
            DataGridViewComboBoxColumn dataGridViewComboBoxColumn = (DataGridViewComboBoxColumn)ItemsdataGridView.Columns["mUnitId"];
            List<Unit> list = new List<Unit>();

            UnitCriteria oUnitCriteria = new UnitCriteria();
            UnitCollection oCollection = UnitManager.GetList(oUnitCriteria);

            Unit unit = new Unit();
            unit.mId = 0;
            unit.mName = "None";
            list.Add(unit);


            foreach (Unit item in oCollection)
            {
                Unit unit2 = new Unit();
                unit2.mId = item.mId;
                unit2.mName = item.mName;
                list.Add(unit2);
            }

            dataGridViewComboBoxColumn.DataSource = list;
            dataGridViewComboBoxColumn.DisplayMember = "mName";
            dataGridViewComboBoxColumn.ValueMember = "mId";
        }


        /// <summary>
        /// Same construction as Fetch_Unit, applied to the currency column: "None" with id 0 first,
        /// then each stored currency's id and name.
        /// </summary>
        public void Fetch_Currency()
        {
            DataGridViewComboBoxColumn dataGridViewComboBoxColumn = (DataGridViewComboBoxColumn)ItemsdataGridView.Columns["mCurrencyId"];
            List<Currency> list = new List<Currency>();

            CurrencyCriteria oCurrencyCriteria = new CurrencyCriteria();
            CurrencyCollection oCollection = Vellaza.Solrenex.Bll.CurrencyManager.GetList(oCurrencyCriteria);

            Currency currency = new Currency();
            currency.mId = 0;
            currency.mName = "None";
            list.Add(currency);


            foreach (Currency item in oCollection)
            {
                Currency currency2 = new Currency();
                currency2.mId = item.mId;
                currency2.mName = item.mName;
                list.Add(currency2);
            }

            dataGridViewComboBoxColumn.DataSource = list;
            dataGridViewComboBoxColumn.DisplayMember = "mName";
            dataGridViewComboBoxColumn.ValueMember = "mId";
        }


        /// <summary>
        /// Builds a list holding "None" with id 0 followed by each stored supplier's id and name.
        /// </summary>
        public void Fetch_Supplier()
        {
            List<Vellaza.Solrenex.BusinessEntities.Supplier> list = new List<Vellaza.Solrenex.BusinessEntities.Supplier>();

            SupplierCriteria oSCriteria = new SupplierCriteria();
            SupplierCollection oCollection = SupplierManager.GetList(oSCriteria);

            Vellaza.Solrenex.BusinessEntities.Supplier supplier = new Vellaza.Solrenex.BusinessEntities.Supplier();
            supplier.mId = 0;
            supplier.mName = "None";
            list.Add(supplier);


            foreach (Vellaza.Solrenex.BusinessEntities.Supplier item in oCollection)
            {
                Vellaza.Solrenex.BusinessEntities.Supplier supplier2 = new Vellaza.Solrenex.BusinessEntities.Supplier();
                supplier2.mId = item.mId;
                supplier2.mName = item.mName;
                list.Add(supplier2);
            }
        }

        /// <summary>
        /// The filter name comes from the Tag of the clicked tool strip button, so each filter
        /// button's Tag must hold one of the names FilteredData recognises or "All".
        /// </summary>
        private void filteredButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolStripButton toolStriptag_clicked = sender as System.Windows.Forms.ToolStripButton;

            FilteredData(toolStriptag_clicked.Tag.ToString());
        }

        private void refreshtoolStripButton_Click(object sender, EventArgs e)
        {
            RefreshAllSelection();
        }

        #region REQUIREMENT
        #region REQUISITIONER
        /// <summary>
        /// A non-zero id means the department dialog produced a department. The combo is reloaded
        /// before the id is assigned so that the new entry is present, and focus moves on to the
        /// requested-by field.
        /// </summary>
        private void Department_FormClosing(object sender, FormClosingEventArgs e)
        {
            Vellaza.Solrenex.Maintenance.Department.Default f = (Vellaza.Solrenex.Maintenance.Department.Default)sender;

            if (f.mDepartmentId != 0)
            {
                UltraComboUtil.Department(DepartmentultraCombo);
                DepartmentultraCombo.Value = f.mDepartmentId;

                RequestedByultraCombo.Focus();
            }


        }
        #endregion

        #region PROJECT
        /// <summary>
        /// Same pattern for the project, after which focus moves to the phase combo, continuing the
        /// project, phase, description order.
        /// </summary>
        private void Project_FormClosing(object sender, FormClosingEventArgs e)
        {
            Vellaza.Solrenex.Maintenance.ProjectMaintenance.Project.Default f = (Vellaza.Solrenex.Maintenance.ProjectMaintenance.Project.Default)sender;

            if (f.mProjectId != 0)
            {
                UltraComboUtil.Project(ProjectultraCombo);
                ProjectultraCombo.Value = f.mProjectId;

                ProjectPhaseultraCombo.Focus();
            }
        }

        /// <summary>
        /// Reloads the phase combo, selects the new phase and moves focus to the description combo.
        /// </summary>
        private void ProjectPhase_FormClosing(object sender, FormClosingEventArgs e)
        {
            Vellaza.Solrenex.Maintenance.ProjectMaintenance.ProjectPhase.Default f = (Vellaza.Solrenex.Maintenance.ProjectMaintenance.ProjectPhase.Default)sender;

            if (f.mProjectPhaseId != 0)
            {
                UltraComboUtil.ProjectPhase(ProjectPhaseultraCombo);
                ProjectPhaseultraCombo.Value = f.mProjectPhaseId;

                ProjectDescriptionultraCombo.Focus();
            }
        }

        /// <summary>
        /// Reloads the description combo and selects the new description; as the last combo in the
        /// chain, it moves focus nowhere.
        /// </summary>
        private void ProjectDescription_FormClosing(object sender, FormClosingEventArgs e)
        {
            Vellaza.Solrenex.Maintenance.ProjectMaintenance.ProjectDescription.Default f = (Vellaza.Solrenex.Maintenance.ProjectMaintenance.ProjectDescription.Default)sender;

            if (f.mProjectDescriptionId != 0)
            {
                UltraComboUtil.ProjectDescription(ProjectDescriptionultraCombo);
                ProjectDescriptionultraCombo.Value = f.mProjectDescriptionId;
            }
        }
        #endregion

        #region REQUESTED BY
        /// <summary>
        /// Reloads the requested-by combo and selects the new personnel; an id of 0 leaves the
        /// combo as it was.
        /// </summary>
        private void Personnel_FormClosing(object sender, FormClosingEventArgs e)
        {
            Vellaza.Solrenex.Maintenance.Personnel.Default f = (Vellaza.Solrenex.Maintenance.Personnel.Default)sender;

            if (f.mPersonnelId != 0)
            {
                UltraComboUtil.Personnel(RequestedByultraCombo);
                RequestedByultraCombo.Value = f.mPersonnelId;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Checkbox edits are committed at once, so CellValueChanged fires on the click itself
        /// instead of when the cell loses focus.
        /// </summary>
        private void SupplierdataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (SupplierdataGridView.IsCurrentCellDirty && SupplierdataGridView.CurrentCell is DataGridViewCheckBoxCell)
            {
                SupplierdataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// When a supplier row is ticked, the ticked quantities for that product must not exceed
        /// the requested quantity. With 100 requested and 60 already ticked, ticking another row of
        /// 50 gives 110, so a message is shown and the tick is cleared.
        /// </summary>
        private void SupplierdataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The null-conditional yields a null index when the column is missing, which never
            // equals e.ColumnIndex, so the handler then does nothing.
            if (e.ColumnIndex == SupplierdataGridView.Columns["mSupplierSelected"]?.Index && e.RowIndex >= 0)
            {
                var row = SupplierdataGridView.Rows[e.RowIndex];
                // A row with any of these cells empty is left alone, which also keeps the casts
                // and conversions below from running on nulls.
                if (row.Cells["mSupplierSelected"]?.Value == null ||
                    row.Cells["mSupplierName"]?.Value == null ||
                    row.Cells["dataGridViewTextBoxColumn3"]?.Value == null ||
                    row.Cells["mSupplierQuantity"]?.Value == null)
                    return;
                bool isSelected = (bool)row.Cells["mSupplierSelected"].Value;
                string supplierName = row.Cells["mSupplierName"].Value.ToString();
                string productName = row.Cells["dataGridViewTextBoxColumn3"].Value.ToString();
                int selectedQty = Convert.ToInt32(row.Cells["mSupplierQuantity"].Value);

                int requestedQty = 0;
                // The requested quantity comes from the first items row whose product name
                // matches. When none matches it stays 0, so any positive ticked total counts as
                // too much.
                foreach (DataGridViewRow productRow in ItemsdataGridView.Rows)
                {
                    if (productRow.Cells["mProductName"]?.Value?.ToString() == productName)
                    {
                        requestedQty = Convert.ToInt32(productRow.Cells["mQuantity"]?.Value ?? 0);
                        break;
                    }
                }

                if (isSelected && GetTotalSelectedSupplierQuantity(productName) > requestedQty)
                {
                    MessageUtil.Message($"The total quantity for {productName} exceeds the requested quantity ({requestedQty}).");
         
                    // Clearing the tick raises this handler again; with isSelected now false, that
                    // pass only refreshes the grid.
                    row.Cells["mSupplierSelected"].Value = false;
                }
                else
                    SupplierdataGridView.Refresh();
            }
         
        }

        /// <summary>
        /// Adds up the quantity of each ticked supplier row for the product named in
        /// dataGridViewTextBoxColumn3. Rows with no tick value or no quantity are skipped. The row
        /// just ticked is counted because the edit was committed before CellValueChanged.
        /// </summary>
        private int GetTotalSelectedSupplierQuantity(string productName)
        {
            return SupplierdataGridView.Rows
                .Cast<DataGridViewRow>()
                .Where(row =>
                    row.Cells["dataGridViewTextBoxColumn3"]?.Value?.ToString() == productName &&
                    row.Cells["mSupplierSelected"]?.Value != null &&
                    (bool)row.Cells["mSupplierSelected"].Value &&
                    row.Cells["mSupplierQuantity"]?.Value != null)
                .Sum(row => Convert.ToInt32(row.Cells["mSupplierQuantity"].Value));
        }

        /// <summary>
        /// Opens the department maintenance form as a modal tool window with its panels hidden and
        /// the combo's current text passed in as the name. Default_Load is called directly before
        /// ShowDialog, and Department_FormClosing applies the result.
        /// </summary>
        private void DepartmentultraCombo_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            Vellaza.Solrenex.Maintenance.Department.Default f = new Vellaza.Solrenex.Maintenance.Department.Default();
            f.Default_Load(sender, e);
            f.MaximizeBox = false;
            f.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            f.expandPanelControl1.Visible = false;
            f.collapsePanelControl1.Visible = false;

            f.mICRUDToServer = true;
            f.department_name = DepartmentultraCombo.Text;

            f.FormClosing += new FormClosingEventHandler(Department_FormClosing);
            f.ShowDialog();
        }

        /// <summary>
        /// Same setup for the project maintenance form, whose closing handler reloads and selects
        /// the project combo.
        /// </summary>
        private void ProjectultraCombo_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            Vellaza.Solrenex.Maintenance.ProjectMaintenance.Project.Default f= new Vellaza.Solrenex.Maintenance.ProjectMaintenance.Project.Default();
            f.Default_Load(sender, e);
            f.MaximizeBox = false;
            f.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            f.expandPanelControl1.Visible = false;
            f.collapsePanelControl1.Visible = false; ;

            f.mICRUDToServer = true;
            f.project_name = ProjectultraCombo.Text;

            f.FormClosing += new FormClosingEventHandler(Project_FormClosing);
            f.ShowDialog();
        }
    }

}
