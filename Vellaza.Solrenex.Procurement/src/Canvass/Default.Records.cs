/*
 * Provides the record-level behaviour of the canvass form: validating and saving, cancelling,
 * printing, and opening a canvass from the list grid according to the user's role and the record's
 * status. It also covers adding products to the item grid along with their suppliers, toggling the
 * edit panel, and loading the form. The allow_* permission flags are filled once in Default_Load
 * through SessionUtil.UserValidate, and they gate saving, cancelling, printing and panel
 * expansion. Idlabel.Text holds "0" for a new record and the record id otherwise, while _mId names
 * the canvass that the cancel, print and double-click paths reload from storage. ItemsdataGridView
 * is bound to a SortableBindingList<CanvassDetail> that AddProduct creates or extends, and that
 * SaveRecords and the cell-click handler cast back. The quantity field carries the amount chosen
 * in the product search control over to AddProduct.
 */
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Maintenance;
using Vellaza.Solrenex.Product;
using Vellaza.Solrenex.Supplier;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.Validation;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.PluginInterface;
using SessionUtil = Vellaza.Solrenex.Utilities.SessionUtil;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using ThemeUtil = Vellaza.Solrenex.Utilities.ThemeUtil;
using UltraComboUtil = Vellaza.Solrenex.Utilities.UltraComboUtil;
using AuditManager = Vellaza.Solrenex.Bll.AuditManager;

namespace Vellaza.Solrenex.Procurement.Canvass
{
    public partial class Default : Form, ICRUD, Vellaza.Solrenex.Utilities.IComboSelection, IRowCountUpdater, IPermissionProvider
    {
        /// <summary>
        /// Returns 0 on every refused or invalid path and otherwise returns whatever SaveCanvass
        /// returns. Permission checks run first, then rule collection, then the date check, which
        /// returns on its own, then the lookup checks, and finally the dialog that lists all
        /// collected rules.
        /// </summary>
        public int SaveRecords()
        {
            // A positive id means an existing record, so the update rules apply. int.Parse throws
            // if the label text is not numeric.
            if (int.Parse(Idlabel.Text) > 0)
            {
                if (!allow_update)
                {
                    MessageUtil.NotAllowedUpdateAccess();
                    return 0;
                }
                else
                {
                    // An existing record counts as approved when the ApprovedBy text is filled, or
                    // as posted when the checkbox is set. Such a record can be re-saved only by a
                    // user who also holds delete permission.
                    if (!allow_delete && (!string.IsNullOrEmpty(ApprovedBytextBox.Text) || PostcheckBox.Checked))
                    {
                        MessageUtil.RecordAlreadyApprovedOrPosted();
                        return 0;
                    }

                }
            }

            var _BrokenRules = new BrokenRulesCollection();
            // The cast assumes the grid is bound to the list that AddProduct builds.
            var detail = (SortableBindingList<CanvassDetail>)ItemsdataGridView.DataSource;

            // An empty item grid adds a rule but does not stop the method, so the remaining rules
            // are still collected.
            if (ItemsdataGridView.RowCount == 0)
            {
                _BrokenRules.Add(new BrokenRule("", "      •  Items"));
                searchProductUserControl1.ultraTextEditor1.Focus();
            }

            // One rule is added no matter how many lines have zero quantity. The loop then scrolls
            // to the first such line and selects its cell.
            if (detail.Where(x => x.mQuantity == 0).Count() > 0)
            {
                _BrokenRules.Add(new BrokenRule("", "      •  Quantity"));
                
                foreach (DataGridViewRow row in ItemsdataGridView.Rows)
                {
                    // Skips the grid's placeholder row for new entries, which has no bound item.
                    if (!row.IsNewRow)
                    {
                        if (Convert.ToInt32(row.Cells["mQuantity"].Value) == 0)
                        {
                            ItemsdataGridView.CurrentCell = row.Cells["mQuantity"];
                            ItemsdataGridView.FirstDisplayedScrollingRowIndex = row.Index;
                            break;
                        }
                    }
                }
            }

            // Only the date parts are compared, so today's date passes. An earlier date returns at
            // once with its own message, and any rules already collected above are never shown.
            if (DateNeededdateTimePicker.Value.Date < AuditManager.GetDateToday().Date)
            {
                MessageUtil.Message("The date needed cannot be earlier than today’s date.");
                DateNeededdateTimePicker.Focus();
                return 0;
            }
            else
            {
                //     Departmnet     //
                string selectedDepartment = DepartmentultraCombo.Text?.Trim();
                // Blank text and "0" both count as no selection, so these fields are optional. A
                // typed value must match an mName exactly after trimming. For example, " Finance "
                // becomes "Finance" and matches "Finance", but it does not match "finance".
                if (!string.IsNullOrEmpty(selectedDepartment) && selectedDepartment != "0")
                {
                    // The full department list is fetched on every save just to test one name.
                    var deptList = DepartmentManager.GetList();
                    bool deptExists = deptList.Any(x => x.mName == selectedDepartment);
                    if (!deptExists)
                    {
                        _BrokenRules.Add(new BrokenRule("", "      •  Department does not exist."));
                        // Every failing field calls Focus, so the last failing field in this
                        // sequence ends up holding the focus.
                        DepartmentultraCombo.Focus();
                    }
                }

                //     RequestedBy     //
                string selectedRequestedBy = RequestedByultraCombo.Text?.Trim();
                if (!string.IsNullOrEmpty(selectedRequestedBy) && selectedRequestedBy != "0")
                {
                    var personList = PersonnelManager.GetList();
                    bool creatorExists = personList.Any(x => x.mName == selectedRequestedBy);
                    if (!creatorExists)
                    {
                        _BrokenRules.Add(new BrokenRule("", "      •  Requested By does not exist."));
                        RequestedByultraCombo.Focus();
                    }
                }

                //     Project     //
                string selectedProject = ProjectultraCombo.Text?.Trim();
                if (!string.IsNullOrEmpty(selectedProject) && selectedProject != "0")
                {
                    var projList = ProjectManager.GetList();
                    bool projExists = projList.Any(x => x.mName == selectedProject);
                    if (!projExists)
                    {
                        _BrokenRules.Add(new BrokenRule("", "      •  Project does not exist."));
                        ProjectultraCombo.Focus();
                    }
                }

                //     Project Phase     //
                string selectedProjectPhase = ProjectPhaseultraCombo.Text?.Trim();
                if (!string.IsNullOrEmpty(selectedProjectPhase) && selectedProjectPhase != "0")
                {
                    var projPhaseList = ProjectPhaseManager.GetList();
                    bool projPhaseExists = projPhaseList.Any(x => x.mName == selectedProjectPhase);
                    if (!projPhaseExists)
                    {
                        _BrokenRules.Add(new BrokenRule("", "      •  Project Phase does not exist."));
                        ProjectPhaseultraCombo.Focus();
                    }
                }

                //     Project Description     //
                string selectedProjectDescription = ProjectDescriptionultraCombo.Text?.Trim();
                if (!string.IsNullOrEmpty(selectedProjectDescription) && selectedProjectDescription != "0")
                {
                    var projDescList = ProjectDescriptionManager.GetList();
                    bool projDescExists = projDescList.Any(x => x.mName == selectedProjectDescription);
                    if (!projDescExists)
                    {
                        _BrokenRules.Add(new BrokenRule("", "      •  Project Description does not exist."));
                        ProjectDescriptionultraCombo.Focus();
                    }
                }
                // All collected rules are shown together in one modal list, and nothing is saved.
                if (_BrokenRules.Count > 0)
                {
                    ValidationListForm frm = new ValidationListForm();
                    frm.mBrokenRules = _BrokenRules;
                    frm.ShowDialog();
                    return 0;
                }
                else
                {
                    // A new record asks for confirmation first and returns 0 if the user declines.
                    // An existing record goes straight to SaveCanvass.
                    if (int.Parse(Idlabel.Text) == 0)
                    {
                        if (Vellaza.Pelnonix.Utilities.MessageUtil.TransactionMessageQuestion("this canvass") == false)
                        {
                            return 0;
                        }
                        return SaveCanvass();
                    }
                    else
                    {
                        return SaveCanvass();
                    }
                }
            }
        }

        /// <summary>
        /// Leaves edit mode only when the user confirms discarding the changes.
        /// </summary>
        public void CancelTransaction()
        {
            if (MessageUtil.AskCancelEdit() == true)
                EndEditing();
        }

        /// <summary>
        /// Instead of deleting anything, this stamps the cancellation fields on the stored canvass
        /// and saves it. The checks run in order: permission, already cancelled, unchecked,
        /// unapproved, then the processed colour.
        /// </summary>
        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageUtil.NotAllowedDeleteAccess();
                return;
            }

            // Reloads the record from storage by _mId, so the status tests use saved values rather
            // than the form's fields.
            var canvass = CanvassManager.GetItem(_mId);
            if (!string.IsNullOrEmpty(canvass.mCancelledBy))
            {
                MessageUtil.Message("You are not allowed to cancel this record because it's already cancelled.");
            }
            else if (canvass.mCheckedById == 0 && canvass.mStatus == "For Checking")
            {
                // Reached when no checker is set and the status is "For Checking".
                MessageUtil.Message(string.Format("{0} cannot be cancelled as it is still in the checking phase and can be modified.", canvass.mNumber));
            }
            else if (canvass.mCheckedById == 0 && canvass.mStatus == "For Canvassing")
            {
                // Reached when no checker is set and the status is "For Canvassing".
                MessageUtil.Message(string.Format("{0} cannot be cancelled as it is still in the canvassing phase and can be modified.", canvass.mNumber));
            }
            else if (canvass.mApprovedById == 0)
            {
                // Reached when the record has passed the earlier status tests but has no approver
                // yet.
                MessageUtil.Message(string.Format("{0} cannot be cancelled as it is still in the checking phase and can be modified.", canvass.mNumber));
            }
            else
            {
                // Cancelllation Prevention for Transaction
                if (ultraGrid1.ActiveRow is UltraGridRow activeRow &&
                    activeRow.Cells["mNumber"].Appearance.BackColor == System.Drawing.Color.SteelBlue)
                {
                    // The processed state is read from the SteelBlue back colour of the active
                    // list row's mNumber cell, not from the entity, so this depends on how the
                    // list rows were coloured when loaded.
                    MessageUtil.Message(string.Format(
                        "{0} cannot be cancelled as it has already been processed into a Purchase Request. ",
                        canvass.mNumber));
                }
                else if (MessageUtil.MessageQuestion(string.Format("Do you want to proceed with cancelling {0} ?", canvass.mNumber)) == true)
                {
                    RemarksCancelled frm = new RemarksCancelled();
                    frm.ShowDialog();

                    // Closing the remarks dialog without confirming leaves the record unchanged.
                    if (frm.m_Confirm == false) return;

                    // Records who cancelled, the server's time rather than the local clock, and
                    // the remarks typed in the dialog.
                    canvass.mCancelledBy=Vellaza.Pelnonix.Utilities.SessionUtil.user_full_name;
                    canvass.mCancelledDate=Vellaza.Pelnonix.Bll.UserManager.GetServerDateTime();
                    canvass.mCancelledRemarks=frm.mMessage;
                    canvass.mUserFullName=Vellaza.Pelnonix.Utilities.SessionUtil.user_name;
                    canvass.mUserId = Vellaza.Pelnonix.Utilities.SessionUtil.mUser.mId;
                    CanvassManager.Save(canvass);
                    // Reloads the list so the cancelled state shows up in the grid.
                    LoadCanvass();
                }
            }

        }

        /// <summary>
        /// Opens the report viewer for the current canvass, provided the user has print permission.
        /// </summary>
        public void PrintRecords()
        {
            if (!allow_print)
            {
                MessageUtil.NotAllowedPrintAccess();
                return;
            }

            var modBL = CanvassManager.GetItem(_mId);

            var viewer = new Viewer();
            // lastrecordId takes precedence while it is set. For example, if lastrecordId is 57
            // and _mId is 12, the viewer gets mId 57 and m_RowId 12. It is reset after the viewer
            // closes, so the next print uses _mId.
            viewer.mId = lastrecordId > 0 ? lastrecordId : _mId;
            viewer.m_RowId = _mId;
            viewer.m_TableId = Convert.ToInt32(Vellaza.Solrenex.BusinessEntities.Modules.Canvass);

            viewer.ShowDialog();
            lastrecordId = 0;
        }

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        /// <summary>
        /// Opens the double-clicked canvass, either returning it to a calling form or showing it
        /// editable or read-only according to role and status.
        /// </summary>
        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Index -1 is not a data row, so the handler ignores it.
            if (e.Row.Index == -1) return;

            // The record is loaded by _mId rather than from e.Row, so _mId must already hold the
            // clicked row's id.
            Vellaza.Solrenex.BusinessEntities.Canvass canvass = CanvassManager.GetItem(_mId);

            LoginCredentials frm = new LoginCredentials();

            // User Authorization with is admin and super admin

            var userId = SessionUtil.mUser.mId;
            var user = Vellaza.Pelnonix.Bll.UserManager.GetItem(userId);

            // When the form was opened as a picker from a purchase request or purchase order, it
            // hands the canvass back through mCanvass and closes without any role or status
            // checks.
            if (mFromPurchaseRequest) 
            { 
                mCanvass = canvass;
                this.Close();
            }
            else if (mFromPurchaseOrder)
            {
                mCanvass = canvass;
                this.Close();
            }
            else
            { 
                var mIsAdmin = user.mCheckIfAdmin;
                var mIsSuperAdmin = user.mCheckIfSuperadmin;

                // Status is taken from the mNumber cell colour: SteelBlue is treated as posted and
                // ForestGreen as for checking. Cancellation is instead read from the stored
                // record.
                var mIsPosted = ultraGrid1.ActiveRow != null && ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor == Color.SteelBlue;
                var mIsApproved = ultraGrid1.ActiveRow != null && ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor == Color.Orange;
                var mIsForChecking = ultraGrid1.ActiveRow != null && ultraGrid1.ActiveRow.Cells["mNumber"].Appearance.BackColor == Color.ForestGreen;
                var mIsCancel = !string.IsNullOrEmpty(canvass.mCancelledBy);

                if (mIsAdmin)
                {
                    // For an admin, posted or cancelled records open read-only.
                    if (mIsPosted || mIsCancel)
                    {
                        LoadFormControlsFromCanvass(canvass);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                    }
                    else if (mIsForChecking && !mIsCancel)
                    {
                        // The credentials handler runs while the dialog is closing, so before
                        // ShowDialog returns. On confirmation it loads the record read-only, and
                        // the call with false below then runs last and sets the panel's final
                        // state.
                        frm.FormClosing += CredentialsConfirmation_FormClosing;
                        frm.ShowDialog();
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                    else
                    {
                        LoadFormControlsFromCanvass(canvass);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                }

                else if (mIsSuperAdmin)
                {
                    // For a super admin, posted or cancelled records first require credentials.
                    // Everything else opens editable.
                    if (mIsPosted || mIsCancel)
                    {
                        frm.FormClosing += CredentialsConfirmation_FormClosing;
                        frm.ShowDialog();
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                    else
                    {
                        LoadFormControlsFromCanvass(canvass);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }
                }

                else
                {
                    // Regular users cannot open a cancelled record at all.
                    if (mIsCancel)
                    {
                        MessageUtil.Message("You are not allowed to edit this record because it's already cancelled.");
                        return;
                    }

                    // For regular users, posted and for-checking records open read-only, and the
                    // rest open editable.
                    if (mIsPosted || mIsCancel || mIsForChecking)
                    {
                        LoadFormControlsFromCanvass(canvass);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                    }
                    else
                    {
                        LoadFormControlsFromCanvass(canvass);
                        ControlUtil.ExpandPanel(splitContainer1);
                        ControlUtil.DisableControlContent(splitContainer1.Panel2, false);
                    }

                }
            }
        }

        /// <summary>
        /// After the credentials dialog confirms, stores the confirming user as approver or
        /// checker, depending on which textbox was clicked, and then saves. SaveRecords still
        /// applies its permission and validation checks, so the save can be refused after the name
        /// has been filled in.
        /// </summary>
        private void Credentials_FormClosing(object sender, FormClosingEventArgs e)
        {
            LoginCredentials frm = (LoginCredentials)sender;
            if (!frm.m_Confirm) return;

            // clickedTextBox decides which role gets stamped. Any other value does nothing, even
            // after confirmation.
            if (clickedTextBox == ApprovedBytextBox)
            {
                ApprovedBytextBox.Text = frm.mUserName;
                ApprovedByIdlabel.Text = frm.mUserId.ToString();
                MessageUtil.TransactApproved(TransactionNotextBox.Text);
                SaveRecords();
            }
            else if (clickedTextBox == CheckedBytextBox)
            {
                CheckedBytextBox.Text = frm.mUserName;
                CheckedByIdlabel.Text = frm.mUserId.ToString();
                MessageUtil.TransactChecked(TransactionNotextBox.Text);
                SaveRecords();
            }
        }

        /// <summary>
        /// On confirmation, reloads the canvass by _mId, shows it read-only and expands the panel.
        /// Declining changes nothing.
        /// </summary>
        private void CredentialsConfirmation_FormClosing(object sender, FormClosingEventArgs e)
        {
            LoginCredentials frm = (LoginCredentials)sender;
            if (frm.m_Confirm)
            {
                Vellaza.Solrenex.BusinessEntities.Canvass canvass = CanvassManager.GetItem(_mId);

                LoadFormControlsFromCanvass(canvass);
                ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
                ControlUtil.ExpandPanel(splitContainer1);
            }
        }

        /// <summary>
        /// Setting e.Cancel to true means the grid never removes rows itself. A delete key press
        /// only goes through DeleteRecords, which cancels the record rather than deleting it.
        /// </summary>
        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            if (!allow_delete)
                MessageUtil.NotAllowedDeleteAccess();
            else
                DeleteRecords();

            e.Cancel = true;
        }

        /// <summary>
        /// While the search results grid is visible, the search control fills the area and sits on
        /// top. Otherwise it returns to the top strip and the item grid comes back to the front.
        /// </summary>
        private void searchProductControl1__SearchingProduct(object sender, EventArgs e)
        {
            if (searchProductUserControl1.mUltraGrid.Visible)
            {
                searchProductUserControl1.Dock = DockStyle.Fill;
                searchProductUserControl1.BringToFront();
            }
            else
            {
                searchProductUserControl1.Dock = DockStyle.Top;
                ItemsdataGridView.BringToFront();
            }
        }

        /// <summary>
        /// The quantity is stored in the field before the check, and AddProduct later reads it. A
        /// product is added only when one is selected and its quantity is positive.
        /// </summary>
        private void searchProductControl1__GetProduct(object sender, EventArgs e)
        {
            searchProductUserControl1.Dock = DockStyle.Top;
            ItemsdataGridView.BringToFront();

            quantity = searchProductUserControl1.mQuantity;

            if (searchProductUserControl1.mProduct != null && searchProductUserControl1.mQuantity > 0)
                AddProduct(searchProductUserControl1.mProduct);
        }

        /// <summary>
        /// Appends one detail line for the product and then asks for a supplier count, opening one
        /// supplier dialog per supplier.
        /// </summary>
        private void AddProduct(Vellaza.Solrenex.BusinessEntities.Product myProduct)
        {
            var detail = new SortableBindingList<CanvassDetail>();
            if (ItemsdataGridView.DataSource != null)
                detail = (SortableBindingList<CanvassDetail>)ItemsdataGridView.DataSource;
            // A product already on the list is ignored silently, and no supplier prompt appears
            // for it.
            if (detail.Where(x => x.mProductId == myProduct.mId).ToList().Count > 0) return;

            var canvass_detail = new CanvassDetail();
            canvass_detail.mQuantity = quantity;
            canvass_detail.mUnitId = myProduct.mUnitId;
            canvass_detail.mCurrencyId = myProduct.mCurrencyId;
            canvass_detail.mProductId = myProduct.mId;
            canvass_detail.mProductName = myProduct.mName;
            detail.Add(canvass_detail);

            // Resets the quantity so a later add cannot reuse it. AutoGenerateColumns is off so
            // that only the designer's columns appear.
            quantity = 0;
            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = detail;
            ItemsdataGridView.Refresh();

            // Prompt the user for the number of suppliers
            string input = Microsoft.VisualBasic.Interaction.InputBox(
                "Enter the number of suppliers for this item:",
                "Supplier Count",
                "1");

            // Validate the input
            int numberOfSuppliers;
            // Input such as "0", "-2" or "abc" shows the error, but the item line stays in the
            // grid. Input "3" opens three modal dialogs one after another, all bound to the same
            // detail.
            if (int.TryParse(input, out numberOfSuppliers) && numberOfSuppliers > 0)
            {
                // Loop to open AddSupplierForm for each supplier
                for (int i = 0; i < numberOfSuppliers; i++)
                {
                    AddSupplierForm frm = new AddSupplierForm();
                    frm.mCanvassDetail = canvass_detail; // Pass the current CanvassDetail object
                    frm.FormClosing += SupplierCanvassForm_FormClosing;
                    frm.ShowDialog();
                }
            }
            else
            {
                // Show error if input is invalid
                MessageBox.Show("Invalid number of suppliers. Please enter a positive integer.");
            }
        }


        /// <summary>
        /// Handles the item grid's delete, product-name and add-supplier columns. Clicks on headers
        /// are ignored.
        /// </summary>
        private void ProductdataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

            string myColumnName = ItemsdataGridView.Columns[e.ColumnIndex].Name;
            var detail = (CanvassDetail)ItemsdataGridView.CurrentRow.DataBoundItem;

            // Unsaved lines, which have mId 0, can be removed without delete permission. Saved
            // lines require it.
            if (myColumnName == "mDelete")
            {
                // Check if the row exists in the database
                if (detail.mId > 0)
                {
                    // Check if the user has delete permissions
                    if (!allow_delete)
                    {
                        // If the user does not have delete permissions, show a message
                        MessageUtil.NotAllowedDeleteAccess();
                        return;
                    }
                }

                // Show the message confirming the deletion
                System.Windows.Forms.DataGridViewRow rowToDelete = ItemsdataGridView.Rows[e.RowIndex];
                string mProductName = rowToDelete.Cells["mProductName"].Value.ToString();

                if (MessageUtil.MessageQuestion(string.Format("Do you want to delete this Product Name: {0}?", mProductName)))
                {
                    // Remove the row from the DataGridView
                    if (deleted_items == null) deleted_items = new CanvassDetailCollection();
                    // Saved and unsaved lines alike go into deleted_items. Removing the line from
                    // the bound list updates the grid.
                    deleted_items.Add(detail);
                    ((SortableBindingList<CanvassDetail>)ItemsdataGridView.DataSource).Remove(detail);
                }
            }

            // Clicking a product name shows the stored suppliers of a saved line and clears the
            // supplier grid for an unsaved one.
            if (myColumnName == "mProductName")
            {
                System.Windows.Forms.DataGridViewRow row = ItemsdataGridView.Rows[e.RowIndex];


                // Calling ToString throws if the mId cell holds null.
                string mIdString = row.Cells["mId"].Value.ToString();              
                

                if (int.TryParse(mIdString, out int mId) && mId != 0)
                {
                    var suppliers = new CanvassDetailSupplierCriteria();
                    suppliers.mCanvassDetailId = mId;

                    SupplierdataGridView.AutoGenerateColumns = false;
                    SupplierdataGridView.DataSource = CanvassDetailSupplierDB.GetList(suppliers);
                    SupplierdataGridView.Refresh();
                } else if (mId == 0)
                {
                    SupplierdataGridView.AutoGenerateColumns = false;
                    SupplierdataGridView.DataSource = null;
                    SupplierdataGridView.Refresh();
                }
            }
            // Opens the supplier dialog for the current row's detail, and the same closing handler
            // receives the result.
            if (myColumnName == "AddSupplier")
            {
                AddSupplierForm frm = new AddSupplierForm();
                frm.mCanvassDetail = detail;
                frm.FormClosing += SupplierCanvassForm_FormClosing;
                frm.ShowDialog();
            }
        }
        
        /// <summary>
        /// Shows a modal supplier search. On selection, the handler writes the supplier id and name
        /// into the named cells of the event's row, closes the popup, and starts editing the next
        /// column.
        /// </summary>
        private void ShowSupplierSelectionForm(string supplierIdCellName, string supplierNameCellName, DataGridViewCellEventArgs e)
        {
            var searchSupplierControl = new Vellaza.Solrenex.Controls.SearchSupplierUserControl();
            searchSupplierControl._GetSupplier += (s, args) =>
            {
                if (searchSupplierControl.mSupplier != null)
                {
                    // If no supplier was chosen, the cells keep their values but the popup still
                    // closes.
                    ItemsdataGridView.Rows[e.RowIndex].Cells[supplierIdCellName].Value = searchSupplierControl.mSupplier.mId;
                    ItemsdataGridView.Rows[e.RowIndex].Cells[supplierNameCellName].Value = searchSupplierControl.mSupplier.mName;
                }

                // Close the popup form after supplier selection
                if (popupForm != null && popupForm.Visible)
                {
                    popupForm.Close();
                }

                // Move to the next column for editing the next cell
                int nextColumnIndex = e.ColumnIndex + 1;
                // On the last column there is no next cell, so editing does not move.
                if (nextColumnIndex < ItemsdataGridView.Columns.Count)
                {
                    ItemsdataGridView.CurrentCell = ItemsdataGridView.Rows[e.RowIndex].Cells[nextColumnIndex];
                    ItemsdataGridView.BeginEdit(true); // Begin editing the next cell
                }
            };

            // Show the searchSupplierControl in a popup
            popupForm = new Form();
            // popupForm is a field that each call replaces, so the selection handler closes the
            // most recently opened popup.
            popupForm.Text = "Select Supplier";
            popupForm.Size = new Size(730, 400);
            popupForm.StartPosition = FormStartPosition.CenterParent;
            popupForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            popupForm.MaximizeBox = false;
            popupForm.Controls.Add(searchSupplierControl);
            searchSupplierControl.Dock = DockStyle.Fill;
            // Blocks until the popup closes, either through selection or by the user.
            popupForm.ShowDialog(); // This will show the form modally
        }

        /// <summary>
        /// A new record (id "0") needs insert permission to open the panel, and an existing one
        /// needs update permission. Without the matching permission nothing happens.
        /// </summary>
        private void expandPanelControl1__ExpandPanel(object sender, EventArgs e)
        {
            if (Idlabel.Text == "0" && allow_insert)
                ControlUtil.ExpandPanel(splitContainer1);
            else if (Idlabel.Text != "0" && allow_update)
                ControlUtil.ExpandPanel(splitContainer1);
        }

        private void collapsePanelControl1__HidePanel(object sender, EventArgs e)
        {
            ControlUtil.HidePanel(splitContainer1);
        }

        /// <summary>
        /// Permissions load first because every later step relies on them. Without select
        /// permission, loading stops after EndEditing.
        /// </summary>
        private void Default_Load(object sender, EventArgs e)
        {
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
            ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received,
            Convert.ToInt32(Vellaza.Solrenex.BusinessEntities.Modules.Canvass));

            EndEditing();

            if (!allow_select)
            {
                MessageUtil.NotAllowedDeleteAccess();
                return;
            }

            ThemeUtil.Controls(splitContainer1.Panel2);
            ThemeUtil.TertiaryButtonControls(data_panel);
            ThemeUtil.PrimaryCustomButtonColorTheme(searchbutton);
            ControlUtil.TextBoxEnterLeaveEventHandler(splitContainer1.Panel2);
            DateTime currentDate = DateTime.Now;
            // The filter covers the whole current month. Adding one month to day 1 and then
            // stepping back one day lands on the month's last day, for example 30 for a 30-day
            // month. This uses the local clock, while the save check uses AuditManager's date.
            DateTime firstDayOfCurrentMonth = new DateTime(currentDate.Year, currentDate.Month, 1);
            DateTime lastDayOfCurrentMonth = firstDayOfCurrentMonth.AddMonths(1).AddDays(-1);
            StartdateTimePicker.Value = firstDayOfCurrentMonth;
            EnddateTimePicker.Value = lastDayOfCurrentMonth;
            LoadCanvass();

            // When the form is opened from search materials, it grants insert permission for this
            // session, starts a new record, and fills it from the chosen product entry.
            if (mICRUDToServerSearchMaterials)
            {
                allow_insert = true;
                NewRecord();
                LoadFormControlsFromSearchMaterials(mProductEntryFromSearchMaterials);
            }

            // When the form is opened from a notification, it shows that transaction read-only.
            if (mICRUDToServerNotification)
            {
                RefreshTransaction(mICRUDToServerTransactionIdNotification);
            }
            // The combos, units and currencies load after the list has been filled.
            RefreshAllSelection();
            Fetch_Unit();
            Fetch_Currency();

        }

        /// <summary>
        /// Sets the notification flags so that other code sees the form as showing this
        /// transaction, then loads it read-only with the panel expanded.
        /// </summary>
        public void RefreshTransaction(int transaction_id)
        {
            mICRUDToServerTransactionIdNotification = transaction_id;
            mICRUDToServerNotification = true;
            LoadFormControlsFromCanvass(CanvassManager.GetItem(transaction_id));
            ControlUtil.DisableControlContent(splitContainer1.Panel2, true);
            ControlUtil.ExpandPanel(splitContainer1);
        }

        /// <summary>
        /// Publishes five of the permission flags to subscribers. If there are no subscribers,
        /// nothing happens.
        /// </summary>
        private void UpdatePermissions()
        {
            if (this.PermissionsChanged == null)
                return;

            this.PermissionsChanged(this, new PermissionChangedEventArgs()
            {
                AllowSelect = allow_select,
                AllowInsert = allow_insert,
                AllowUpdate = allow_update,
                AllowDelete = allow_delete,
                AllowPrint = allow_print
            });
        }

        /// <summary>
        /// Refills the personnel, department, project and project phase combos.
        /// </summary>
        public void RefreshAllSelection()
        {
            UltraComboUtil.Personnel(RequestedByultraCombo);
            UltraComboUtil.Department(DepartmentultraCombo);
            UltraComboUtil.Project(ProjectultraCombo);
            UltraComboUtil.ProjectPhase(ProjectPhaseultraCombo);
        }



        /// <summary>
        /// Reloads the list using the current filter values.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            LoadCanvass();
        }

        /// <summary>
        /// Opens the supplier dialog for the current item row, the same as the AddSupplier column.
        /// </summary>
        private void addSuppliersCanvassToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var detail = (CanvassDetail)ItemsdataGridView.CurrentRow.DataBoundItem;
            AddSupplierForm frm = new AddSupplierForm();
            frm.mCanvassDetail = detail;
            frm.FormClosing += SupplierCanvassForm_FormClosing;
            frm.ShowDialog();
        }
    }
}
