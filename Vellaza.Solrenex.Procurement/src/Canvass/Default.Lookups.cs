/*
 * Wires the canvass form's lookup and entry events. Combo editor buttons, and Enter pressed on a
 * combo whose text matches no entry, open a maintenance dialog prefilled with that text so the
 * user can register the missing entry. Browsing a purchase request loads its detail lines into the
 * item grid, and searching for an unknown product appends one item row and opens one supplier
 * dialog per supplier. The item grid's SortableBindingList<CanvassDetail> data source is the state
 * these handlers share: it is rebuilt from a purchase request, grown by product search and read by
 * the sign handler. The save, print and cancel buttons hand off to SaveRecords, PrintRecords and
 * CancelTransaction.
 */
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Maintenance.Personnel;
using Vellaza.Solrenex.Utilities;
using Vellaza.Pelnonix.PluginInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO.Pipes;
using System.Security.Principal;
using System.Threading.Tasks;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;
using Infragistics.Win.UltraWinEditors;
using Vellaza.Solrenex.Reports;
using Vellaza.Pelnonix.Bll;
using Vellaza.Solrenex.Reports.CrystalReports;
using Vellaza.Solrenex.BusinessRule;
using System.Security;

namespace Vellaza.Solrenex.Procurement.Canvass
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater, IPermissionProvider
    {
        /// <summary>
        /// Opens the project phase maintenance dialog from the combo's editor button. The combo
        /// text is passed in as project_phase_name so the dialog starts from what the user typed.
        /// ProjectPhase_FormClosing is attached before the modal ShowDialog call, so it runs when
        /// the dialog closes and before this handler returns.
        /// </summary>
        private void ProjectPhaseultraCombo_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            Solrenex.Maintenance.ProjectMaintenance.ProjectPhase.Default f = new Solrenex.Maintenance.ProjectMaintenance.ProjectPhase.Default();
            // Default_Load is called directly with this event's sender and args, before any
            // property is set or the dialog is shown.
            f.Default_Load(sender, e);
            f.MaximizeBox = false;
            f.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // Hiding both panel controls and fixing the border turns the full maintenance screen
            // into a small modal tool window. mICRUDToServer is set on each of these dialogs, and
            // the same setup is repeated in every lookup handler below.
            f.expandPanelControl1.Visible = false;
            f.collapsePanelControl1.Visible = false;
            f.mICRUDToServer = true;
            f.project_phase_name = ProjectPhaseultraCombo.Text;
            f.FormClosing += new FormClosingEventHandler(ProjectPhase_FormClosing);
            f.ShowDialog();
        }
        /// <summary>
        /// Does the same as the project phase button, but for project descriptions. The combo text
        /// goes to project_description_name and closing is handled by
        /// ProjectDescription_FormClosing.
        /// </summary>
        private void ProjectDescriptionultraCombo_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            Solrenex.Maintenance.ProjectMaintenance.ProjectDescription.Default f = new Solrenex.Maintenance.ProjectMaintenance.ProjectDescription.Default();
            f.Default_Load(sender, e);
            f.MaximizeBox = false;
            f.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            f.expandPanelControl1.Visible = false;
            f.collapsePanelControl1.Visible = false;
            f.mICRUDToServer = true;
            f.project_description_name = ProjectDescriptionultraCombo.Text;
            f.FormClosing += new FormClosingEventHandler(ProjectDescription_FormClosing);
            f.ShowDialog();
        }
        /// <summary>
        /// Does the same for the requested-by personnel combo. The combo text goes to
        /// personnel_name and closing is handled by Personnel_FormClosing.
        /// </summary>
        private void RequestedByultraCombo_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            Solrenex.Maintenance.Personnel.Default f = new Solrenex.Maintenance.Personnel.Default();
            f.Default_Load(sender, e);
            f.MaximizeBox = false;
            f.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            f.expandPanelControl1.Visible = false;
            f.collapsePanelControl1.Visible = false;
            f.mICRUDToServer = true;
            f.personnel_name = RequestedByultraCombo.Text;
            f.FormClosing += new FormClosingEventHandler(Personnel_FormClosing);
            f.ShowDialog();
        }
        /// <summary>
        /// Reacts only to the Return key, and only when ControlUtil.UltraComboReturnValue gives 0,
        /// which the prompt treats as text that is not on the list. Any other key, or a text that
        /// resolves to an entry, is ignored.
        /// </summary>
        private void ProjectultraCombo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ControlUtil.UltraComboReturnValue(ProjectultraCombo) == 0)
            {
                // If the user agrees, the project maintenance dialog opens prefilled with the
                // typed name. If the user declines, the combo is reset.
                if (MessageUtil.MessageQuestion("The project you entered is not on the list. Would you like to register this new project?"))
                {
                    Solrenex.Maintenance.ProjectMaintenance.Project.Default f = new Solrenex.Maintenance.ProjectMaintenance.Project.Default();
                    f.Default_Load(sender, e);
                    f.MaximizeBox = false;
                    f.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    f.expandPanelControl1.Visible = false;
                    f.collapsePanelControl1.Visible = false;
                    f.mICRUDToServer = true;
                    f.project_name = ProjectultraCombo.Text;
                    f.FormClosing += new FormClosingEventHandler(Project_FormClosing);
                    f.ShowDialog();
                }
                else
                {
                    // Value and Text are both cleared, so the unmatched text cannot stay in the
                    // box with a stale value behind it.
                    ProjectultraCombo.Value = 0;
                    ProjectultraCombo.Text = string.Empty;
                }
            }
        }
        /// <summary>
        /// Follows the same Return-key pattern for project phases. The handler is the same one the
        /// phase editor button uses, so both paths end in ProjectPhase_FormClosing.
        /// </summary>
        private void ProjectPhaseultraCombo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ControlUtil.UltraComboReturnValue(ProjectPhaseultraCombo) == 0)
            {
                if (MessageUtil.MessageQuestion("The project phase you entered is not on the list. Would you like to register this new project phase?"))
                {
                    Solrenex.Maintenance.ProjectMaintenance.ProjectPhase.Default f = new Solrenex.Maintenance.ProjectMaintenance.ProjectPhase.Default();
                    f.Default_Load(sender, e);
                    f.MaximizeBox = false;
                    f.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    f.expandPanelControl1.Visible = false;
                    f.collapsePanelControl1.Visible = false;
                    f.mICRUDToServer = true;
                    f.project_phase_name = ProjectPhaseultraCombo.Text;
                    f.FormClosing += new FormClosingEventHandler(ProjectPhase_FormClosing);
                    f.ShowDialog();
                }
                else
                {
                    ProjectPhaseultraCombo.Value = 0;
                    ProjectPhaseultraCombo.Text = string.Empty;
                }
            }
        }
        /// <summary>
        /// Follows the same Return-key pattern for project descriptions. Declining clears the combo
        /// to 0 and an empty text.
        /// </summary>
        private void ProjectDescriptionultraCombo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ControlUtil.UltraComboReturnValue(ProjectDescriptionultraCombo) == 0)
            {
                if (MessageUtil.MessageQuestion("The project description you entered is not on the list. Would you like to register this new project description?"))
                {
                    Solrenex.Maintenance.ProjectMaintenance.ProjectDescription.Default f = new Solrenex.Maintenance.ProjectMaintenance.ProjectDescription.Default();
                    f.Default_Load(sender, e);
                    f.MaximizeBox = false;
                    f.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    f.expandPanelControl1.Visible = false;
                    f.collapsePanelControl1.Visible = false;
                    f.mICRUDToServer = true;
                    f.project_description_name = ProjectDescriptionultraCombo.Text;
                    f.FormClosing += new FormClosingEventHandler(ProjectDescription_FormClosing);
                    f.ShowDialog();
                }
                else
                {
                    ProjectDescriptionultraCombo.Value = 0;
                    ProjectDescriptionultraCombo.Text = string.Empty;
                }
            }
        }
        /// <summary>
        /// Follows the same Return-key pattern for the requested-by combo, which opens the
        /// personnel maintenance dialog.
        /// </summary>
        private void RequestedByultraCombo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ControlUtil.UltraComboReturnValue(RequestedByultraCombo) == 0)
            {
                if (MessageUtil.MessageQuestion("The personnel you entered is not on the list. Would you like to register this new personnel?"))
                {
                    Solrenex.Maintenance.Personnel.Default f = new Solrenex.Maintenance.Personnel.Default();
                    f.Default_Load(sender, e);
                    f.MaximizeBox = false;
                    f.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    f.expandPanelControl1.Visible = false;
                    f.collapsePanelControl1.Visible = false;
                    f.mICRUDToServer = true;
                    f.personnel_name = RequestedByultraCombo.Text;
                    f.FormClosing += new FormClosingEventHandler(Personnel_FormClosing);
                    f.ShowDialog();
                }
                else
                {
                    RequestedByultraCombo.Value = 0;
                    RequestedByultraCombo.Text = string.Empty;
                }
            }
        }
        /// <summary>
        /// Follows the same Return-key pattern for departments. This is the only department entry
        /// path in this file, because no editor button handler for the department combo appears
        /// here.
        /// </summary>
        private void DepartmentultraCombo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ControlUtil.UltraComboReturnValue(DepartmentultraCombo) == 0)
            {
                if (MessageUtil.MessageQuestion("The department you entered is not on the list. Would you like to register this new department?"))
                {
                    Solrenex.Maintenance.Department.Default f = new Solrenex.Maintenance.Department.Default();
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
                else
                {
                    DepartmentultraCombo.Value = 0;
                    DepartmentultraCombo.Text = string.Empty;
                }
            }
        }
        private void EditcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Payment terms stay read-only unless the Edit box is ticked.
            poPaymentTermstextBox.ReadOnly = !EditcheckBox.Checked;
        }
        /// <summary>
        /// Handles only ConstraintException from the item grid, which is raised for example when an
        /// edit breaks a uniqueness constraint. The row and the cell both get an error marker, the
        /// user sees the message, and ThrowException is set to false so the grid does not rethrow.
        /// Other exception types fall through this handler untouched.
        /// </summary>
        private void ItemsdataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        { 
            try
            {
                if (e.Exception is ConstraintException)
                {
                    ItemsdataGridView.Rows[e.RowIndex].ErrorText = "must be unique value";
                    ItemsdataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "must be unique value";
                    MessageUtil.Message(e.Exception.Message + "Error ConstraintException");
                    e.ThrowException = false;
                }
            }
            catch (Exception ex)
            {
                // A failure while marking the row, for example an index that does not fit the
                // current rows, is reported to the user instead of escaping the event.
                MessageUtil.Message(ex.Message + "ERROR: dataGridView1_DataError");
            }
        }
        /// <summary>
        /// Requires insert permission, because choosing a purchase request replaces the item grid
        /// with new rows.
        /// </summary>
        private void PrBrowsecustomButton_Click(object sender, EventArgs e)
        {
            if (!allow_insert)
            {
                MessageUtil.NotAllowedInsertAccess();
                return;
            }

            // Pending grid edits are ended and the panel is expanded before the modal browser
            // opens.
            EndEditing();
            ControlUtil.ExpandPanel(splitContainer1);

            // Opens the purchase request screen in browse mode. mFromPurchaseRequest is set, and
            // its expand panel, panel4 and toolbar are hidden, so the screen is used only to pick
            // a request. The pick is read back in BrowsePurchaseRequest_FormClosing.
            Solrenex.Procurement.PurchaseRequest.Default BrowsePurchaseRequest = new Procurement.PurchaseRequest.Default();
            BrowsePurchaseRequest.expandPanelControl1.Visible = false;
            BrowsePurchaseRequest.mFromPurchaseRequest = true;
            BrowsePurchaseRequest.panel4.Visible = false;
            BrowsePurchaseRequest.toolStrip1.Visible = false;
            BrowsePurchaseRequest.FormClosing += new FormClosingEventHandler(BrowsePurchaseRequest_FormClosing);
            BrowsePurchaseRequest.ShowDialog();
        }
        private void BrowsePurchaseRequest_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The closing form is the browser itself, so sender is cast back to read its
            // mPurchaseRequest. A null value means nothing was picked and nothing changes.
            Solrenex.Procurement.PurchaseRequest.Default BrowsePurchaseRequest = (Solrenex.Procurement.PurchaseRequest.Default)sender;
            if (BrowsePurchaseRequest.mPurchaseRequest == null) return;
            Solrenex.BusinessEntities.PurchaseRequest myPurchaseRequest = BrowsePurchaseRequest.mPurchaseRequest;
            // A request is used only if it is not cancelled (mCancelledBy is empty) and it is
            // posted. Either failure shows a message and leaves the form as it was.
            if (!string.IsNullOrEmpty(myPurchaseRequest.mCancelledBy))
            {
                MessageUtil.Message("Already cancelled. Cannot proceed this transaction.");
                return;
            }
            if (!myPurchaseRequest.mPost)
            {
                MessageUtil.RecordNotPosted();
                return;
            }
            // The id label is set before the grid is loaded.
            purchaseRequestIdlabel.Text = BrowsePurchaseRequest.mPurchaseRequest.mId.ToString();
            LoadFormControlsFromPurchaseRequestDetail(BrowsePurchaseRequest.mPurchaseRequest);
        }
        /// <summary>
        /// Builds a fresh item list from the chosen request's detail lines and binds it to the
        /// grid, so any rows already in the grid are replaced. The parameter is only used for its
        /// mId. The request is fetched again from PurchaseRequestManager, and that fetched copy
        /// supplies the supplier id and the header values.
        /// </summary>
        private void LoadFormControlsFromPurchaseRequestDetail(Solrenex.BusinessEntities.PurchaseRequest myCanvass)
        {
            if (myCanvass == null) throw new ArgumentNullException("myCanvass");
            var criteria = new PurchaseRequestDetailCriteria { mPurchaseRequestId = myCanvass.mId };
            var myPurchaseRequestDetailCollection = PurchaseRequestDetailManager.GetList(criteria);
            var myPurchaseRequest = PurchaseRequestManager.GetItem(myCanvass.mId);
            var myCanvassList = new SortableBindingList<CanvassDetail>();
            var mySupplier = SupplierManager.GetItem(myPurchaseRequest.mSupplierId);
            // Each detail line becomes one CanvassDetail. Product id, name, code, quantity, unit
            // and remarks are copied. For example, a request with three lines yields three grid
            // rows in the same order.
            foreach (var myPurchaseRequestDetail in myPurchaseRequestDetailCollection)
            {
                var productCriteria = new ProductCriteria { mName = myPurchaseRequestDetail.mProductName };
                var myProduct = ProductManager.GetList(productCriteria).FirstOrDefault(x => x.mName == productCriteria.mName);
                var myCanvassDetail = new CanvassDetail();
                myCanvassDetail.mProductId = myPurchaseRequestDetail.mProductId;
                myCanvassDetail.mProductName = myPurchaseRequestDetail.mProductName;
                myCanvassDetail.mProductCode = myPurchaseRequestDetail.mProductCode;
                myCanvassDetail.mQuantity = myPurchaseRequestDetail.mQuantity;
                myCanvassDetail.mUnitId = myPurchaseRequestDetail.mUnitId;
                // Every row takes the currency of the first company record. First throws
                // InvalidOperationException if CompanyNamesManager returns an empty list.
                myCanvassDetail.mCurrencyId = CompanyNamesManager.GetList().First().mCurrencyId;
                myCanvassDetail.mRemarks = myPurchaseRequestDetail.mRemarks;
                myCanvassList.Add(myCanvassDetail);
            }
            if (myPurchaseRequest != null)
            {
                // Fills the header from the request and leaves the project, requester and
                // department combos editable. A null request number is shown as an empty string.
                purchaseRequestNotextBox.Text = myPurchaseRequest.mNumber ?? string.Empty;
                DateNeededdateTimePicker.Value = myPurchaseRequest.mDateRequired;
                ProjectultraCombo.Value = myPurchaseRequest.mProjectId;
                ProjectultraCombo.ReadOnly = false;
                RequestedByultraCombo.Value = myPurchaseRequest.mRequestedById;
                RequestedByultraCombo.ReadOnly = false;
                DepartmentultraCombo.Value = myPurchaseRequest.mDepartmentById;
                DepartmentultraCombo.ReadOnly = false;

            }
            // With AutoGenerateColumns turned off, the grid shows only its designer columns and
            // does not add one column per CanvassDetail property.
            ItemsdataGridView.AutoGenerateColumns = false;
            ItemsdataGridView.DataSource = myCanvassList;
            ItemsdataGridView.Refresh();
        }
        /// <summary>
        /// Acts only when the search returns a product with mId 0, the not-found case. A found
        /// product is not handled here.
        /// </summary>
        private void searchProductUserControl1_ProductSelected(object sender, ProductSelectedEventArgs e)
        {
            int supplierCount = 0;

            if (e.SelectedProduct.mId == 0)
            {
                var dialogResult = MessageUtil.MessageQuestion("Product not found. Do you want to add a new product?");
                if (dialogResult)
                {
                    // The quantity dialog opens with mAccept preset to true and the searched text
                    // as the product name. After it closes, only its mAccept value decides whether
                    // a row is added.
                    var myForm = new QuantityForm();
                    myForm.mAccept = true;
                    myForm.mProductName = searchProductUserControl1.ultraTextEditor1.Text;
                    myForm.ShowDialog();
                    if (myForm.mAccept == true)
                    {
                        // The current grid list is reused so earlier rows are kept. If the data
                        // source is not a SortableBindingList<CanvassDetail>, for example when
                        // nothing is bound yet, a new list is started.
                        var myCanvassList = ItemsdataGridView.DataSource as SortableBindingList<CanvassDetail>;

                        if (myCanvassList == null)
                        {
                            myCanvassList = new SortableBindingList<CanvassDetail>();
                        }

                        // The new row has product id 0 and unit 0 because the product is not
                        // registered yet. Its quantity comes from the dialog and its currency from
                        // the first company record.
                        var myCanvassDetail = new CanvassDetail
                        {
                            mQuantity = myForm.mQuantity,
                            mUnitId = 0,
                            mCurrencyId = CompanyNamesManager.GetList().First().mCurrencyId,
                            mProductId = 0,
                            mProductName = searchProductUserControl1.ultraTextEditor1.Text,
                        };
                        // Add your CanvassDetail to the present list.
                        myCanvassList.Add(myCanvassDetail);
                        // The list is rebound and the grid refreshed so the added row shows.
                        ItemsdataGridView.DataSource = myCanvassList;
                        ItemsdataGridView.Refresh();

                        // Ask the user to specify the number of suppliers
                        string supplierCountInput = Microsoft.VisualBasic.Interaction.InputBox(
                            "Enter the number of suppliers for this item:",
                            "Supplier Count",
                            "1");

                        // Only a positive whole number opens supplier dialogs. For example, "3"
                        // opens three AddSupplierForm dialogs one after another, each given the
                        // same myCanvassDetail and each closing through
                        // SupplierCanvassForm_FormClosing. "0", "-2" or "abc" show the error
                        // message instead, and the item row added above stays in the grid.
                        if (int.TryParse(supplierCountInput, out supplierCount) && supplierCount > 0)
                        {
                            // Loop and call AddSupplierForm for each supplier
                            for (int i = 0; i < supplierCount; i++)
                            {
                                AddSupplierForm supplierCanvassForm = new AddSupplierForm();
                                supplierCanvassForm.mCanvassDetail = myCanvassDetail;
                                supplierCanvassForm.FormClosing += new FormClosingEventHandler(SupplierCanvassForm_FormClosing);
                                supplierCanvassForm.ShowDialog();
                            }
                        }
                        else
                        {
                            MessageBox.Show("Invalid number of suppliers. Please enter a positive integer.");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clicks on the mSupplierSelected column commit the edit at once, so the checkbox value
        /// reaches the bound data without waiting for the cell to lose focus. RowIndex must be 0 or
        /// more, which skips the header row (index -1).
        /// </summary>
        private void SupplierdataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == SupplierdataGridView.Columns["mSupplierSelected"].Index && e.RowIndex >= 0)
            {
                SupplierdataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void ProjectPhaseultraCombo_ValueChanged(object sender, EventArgs e)
        {
            // A null phase value means no phase is chosen, so the description list is left as it
            // is.
            if (ProjectPhaseultraCombo.Value == null) return;

            ProjectDescriptionultraCombo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            ProjectDescriptionultraCombo.ValueMember = "mId";
            ProjectDescriptionultraCombo.DisplayMember = "mName";
            // Rebinds the description combo to posted descriptions of the chosen phase only. For
            // example, picking phase 4 lists only descriptions with mPost set and mProjectPhaseId
            // equal to 4.
            ProjectDescriptionultraCombo.SetDataBinding(ProjectDescriptionManager.GetList().Where(x => x.mPost && x.mProjectPhaseId == ControlUtil.UltraComboReturnValue(ProjectPhaseultraCombo)).ToList(), null, true);
            ProjectDescriptionultraCombo.Refresh();
        }
        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }
        private void icrudButton1__SaveAndPrint(object sender, EventArgs e)
        {
            // The current id is saved into lastrecordId before saving. int.Parse throws if Idlabel
            // does not hold a number.
            lastrecordId = int.Parse(Idlabel.Text);
            var savedCount = SaveRecords();
            // Printing runs only when SaveRecords reports at least one saved record.
            if (savedCount > 0) PrintRecords();
        }
        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            SaveRecords();
        }
        /// <summary>
        /// Splits the item rows into names that are already products and rows still to be
        /// registered. A row counts as registered when any product in the full product list has
        /// exactly the same name. Rows with no product name are skipped.
        /// </summary>
        private void icrudButton1__SignRecord(object sender, EventArgs e)
        {
            var criteria = new ProductCriteria();
            var newItems = new List<DataGridViewRow>();
            var addedItems = new List<string>();

            var allProducts = new ProductCollection();

            TaskCompletionSource<ProductCollection> tcs = new TaskCompletionSource<ProductCollection>();

            // Control.Invoke runs the lookup and waits for it to finish, so the task is already
            // complete when Result is read and the read does not block.
            this.Invoke(new Action(() =>
            {
                allProducts = ProductManager.GetList(criteria);
                tcs.SetResult(allProducts);
            }));

            allProducts = tcs.Task.Result;

            foreach (DataGridViewRow dataRow in ItemsdataGridView.Rows)
            {
                if (dataRow.Cells["mProductName"].Value != null)
                {
                    string itemName = dataRow.Cells["mProductName"].Value.ToString();
                    bool isProductExistInManager = allProducts.Any(x => x.mName == itemName && (x.mIsFromCanvassReg || !x.mIsFromCanvassReg));

                    if (isProductExistInManager)
                    {
                        addedItems.Add(itemName);
                    }
                    else
                    {
                        newItems.Add(dataRow);
                    }
                }
            }

            // Already registered names are reported in one message, for example "The following
            // item(s) are already registered: Cement, Sand".
            if (addedItems.Count > 0)
            {
                MessageUtil.Message(string.Format("The following item(s) are already registered: {0}", string.Join(", ", addedItems)));
            }

            // Registration is refused only when the approver name is empty and the approver id
            // label is "0". Otherwise the new rows go to RegisterItems, or a message says there is
            // nothing new.
            if (string.IsNullOrEmpty(ApprovedBytextBox.Text) && ApprovedByIdlabel.Text == "0")
            {
                MessageUtil.Message("Cannot register this item. Must be approved first.");
            }
            else if (newItems.Count > 0)
            {
                RegisterItems(newItems);
            }
            else
            {
                MessageUtil.Message("No new items to register.");
            }
        }
        /// <summary>
        /// Disposes the designer's component container when called from Dispose and not from the
        /// finalizer, then lets the base form release its own resources.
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
