/*
 * A Windows Forms screen for maintaining product items: it lists them in a paged grid (ultraGrid1)
 * and edits one at a time in the second split-container panel, along with four child grids for
 * purchase, sales, cash-disbursement and cash-receipt entries. Paging events set the page fields
 * and then call LoadProductItem, which fetches one page through ProductItemManager and binds it. A
 * row double-click loads the item into the controls and opens the editing panel. Saving rebuilds a
 * ProductItem from the controls, hands it to ProductItemManager.Save and then clears the panel and
 * reloads the page. Permission flags filled in Default_Load gate inserting, editing, deleting and
 * printing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Controls;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.PluginInterface;

namespace Vellaza.Pelnonix.ProductItemLocal
{
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// Row-version value taken from the last item loaded into the controls and sent back with
        /// the next save, so ProductItemManager.Save can raise DBConcurrencyException, which
        /// SaveProductItem catches.
        /// </summary>
        private byte[] concurrency_id = null;

        /// <summary>
        /// Child rows marked as deleted, attached to the entity on each save in separate
        /// collections from the rows still shown in the child grids.
        /// </summary>
        private ProductItemPurchaseCollection deleted_ProductItemPurchaseCollection = new ProductItemPurchaseCollection();
        private ProductItemSalesCollection deleted_ProductItemSalesCollection = new ProductItemSalesCollection();
        private ProductItemCashDisbursementCollection deleted_ProductItemCashDisbursementCollection = new ProductItemCashDisbursementCollection();
        private ProductItemCashReceiptsCollection deleted_ProductItemCashReceiptsCollection = new ProductItemCashReceiptsCollection();

        /// <summary>
        /// Paging state. mintCurrentPage is zero-based once pagingControl1__FillGrid has run and
        /// sets it to 0. The page label adds 1 to it, and LoadProductItem turns it into a starting
        /// row offset.
        /// </summary>
        private int mintTotalRecords = 0;
        private int mintPageSize = 0;
        private int mintPageCount = 0;
        private int mintCurrentPage = 1;

        /// <summary>
        /// Permission flags for this module, filled by SessionUtil.UserValidate in Default_Load.
        /// Until then they are false, so insert, update, delete and print are refused.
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

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private Vellaza.Pelnonix.Controls.Paging pagingControl1;
        private Vellaza.Pelnonix.Controls.LeftArrow leftArrow1;
        private Vellaza.Pelnonix.Controls.RightArrow rightArrow1;
        private Vellaza.Pelnonix.Controls.ICRUDButton icrudButton1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox NametextBox;
        private System.Windows.Forms.Label Idlabel;
        private System.Windows.Forms.TextBox CodetextBox;
        private System.Windows.Forms.TextBox PricetextBox;
        private System.Windows.Forms.TextBox CosttextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private Infragistics.Win.UltraWinGrid.UltraCombo ReturnultraCombo;
        private Infragistics.Win.UltraWinGrid.UltraCombo AtcCodeultraCombo;
        private System.Windows.Forms.LinkLabel ReturnlinkLabel;
        private System.Windows.Forms.TextBox RemarktextBox;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private System.Windows.Forms.Panel TransactionBookpanel;
        private Infragistics.Win.UltraWinGrid.UltraCombo PurchasesTransactionBookultraCombo;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Panel panel4;
        private Infragistics.Win.UltraWinGrid.UltraCombo SalesTransactionBookultraCombo;
        private System.Windows.Forms.Label label6;
        private Vellaza.Pelnonix.Controls.SearchAccountsControl searchAccountsControl11;
        private System.Windows.Forms.Label label7;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid2;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid3;
        private Vellaza.Pelnonix.Controls.SearchAccountsControl searchAccountsControl12;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unSelectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem bulkSettingsToolStripMenuItem;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid4;
        private Vellaza.Pelnonix.Controls.SearchAccountsControl searchAccountsControl13;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel5;
        private Infragistics.Win.UltraWinGrid.UltraCombo CashDisbursementTransactionBookultraCombo;
        private System.Windows.Forms.Label label9;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid5;
        private Vellaza.Pelnonix.Controls.SearchAccountsControl searchAccountsControl14;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panel6;
        private Infragistics.Win.UltraWinGrid.UltraCombo CashReceiptsTransactionBookultraCombo;
        private System.Windows.Forms.Label label15;

        /// <summary>
        /// Component container that holds the designer-created components of the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Default()
        {
            InitializeComponent();
        }

        #region ICRUD Members
        #region Properties
        #region for Stand-Alone Running
        /// <summary>
        /// When true, the form opens straight into a new record with insert allowed, and it closes
        /// itself after a save or a cancel.
        /// </summary>
        public bool mICRUDToServer { get; set; }
        #endregion

        /// <summary>
        /// In stand-alone mode, holds the id that SaveRecords returned, so the caller can read it
        /// after the form closes. It is 0 when validation or the save failed.
        /// </summary>
        public int mProductItemId
        {
            get; set;
        }

        /// <summary>
        /// Id of the active row in the list grid, used by DeleteRecords and
        /// ultraGrid1_DoubleClickRow. They treat 0 as "no row".
        /// </summary>
        private int _mProductItemId
        {
            get 
            {
                // Returns 0 when there is no active row or it has no index in the grid (-1).
                // Otherwise it reads the mId cell.
                if (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.Index == -1) return 0;
                // int.Parse throws if the mId cell text is not an integer.
                return int.Parse(ultraGrid1.ActiveRow.Cells["mId"].Text);
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Fetches the current page with an empty criteria and binds it to ultraGrid1. It also
        /// publishes the same collection through SessionUtil.mProductItemCollection.
        /// </summary>
        private void LoadProductItem()
        {
            int lintRow = 0;
            // Example: with a page size of 10 and page index 2, the fetch starts at row 20. The
            // "ALL" setting gives a page size of 0, so the offset is 0.
            lintRow = mintCurrentPage * mintPageSize;

            // Shows a one-based page number, e.g. index 2 of 3 pages displays "3 / 3".
            pagingControl1._LabelPage = (mintCurrentPage + 1).ToString() + " / " + mintPageCount.ToString();

            ProductItemCollection col = new ProductItemCollection();
            ProductItemCriteria criteria = new ProductItemCriteria();

            col = ProductItemManager.GetList(criteria, string.Empty, lintRow, mintPageSize);

            ultraGrid1.SetDataBinding(col, null, true);
            ultraGrid1.Refresh();

            SessionUtil.mProductItemCollection = col;
        }

        /// <summary>
        /// Returns the id from ProductItemManager.Save, or 0 when entity validation fails or a
        /// concurrency conflict occurs. On a failure the panel stays open with the user's input.
        /// </summary>
        private int SaveProductItem()
        {
            ProductItem myProductItem = new ProductItem();

            LoadProductItemFromFromControls(myProductItem);

            if (myProductItem.Validate())
            {
                try
                {
                    int id =0;
                    id = ProductItemManager.Save(myProductItem);
                    // The panel is cleared and the list reloaded only after a successful save, so
                    // the grid shows the stored values.
                    EndEditing();
                    LoadProductItem();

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
        /// Copies every editable control into the entity. The Idlabel value decides which record is
        /// meant: EndEditing sets it to "0" for a new record, and LoadFormControlsFromProductItem
        /// sets it to the loaded id.
        /// </summary>
        private void LoadProductItemFromFromControls(ProductItem myProductItem)
        {
            myProductItem.mId = int.Parse(Idlabel.Text);
            myProductItem.mCode = CodetextBox.Text;
            myProductItem.mName = NametextBox.Text;
            myProductItem.mRemarks = RemarktextBox.Text;
            // An empty cost or price becomes 0. Any other text goes through double.Parse, which
            // throws on text that is not a number.
            myProductItem.mCost = CosttextBox.Text == string.Empty ? 0 : double.Parse(CosttextBox.Text);
            myProductItem.mPrice = PricetextBox.Text == string.Empty ? 0 : double.Parse(PricetextBox.Text);

            // An empty combo selection is stored as id 0. Otherwise the combo value is cast
            // directly to int.
            myProductItem.mChartOfAccountIdPayable = PurchasesTransactionBookultraCombo.Value == null ? 0 : (int)PurchasesTransactionBookultraCombo.Value;
            myProductItem.mChartOfAccountIdSales = SalesTransactionBookultraCombo.Value == null ? 0 : (int)SalesTransactionBookultraCombo.Value;
            myProductItem.mCashDisbursementId = CashDisbursementTransactionBookultraCombo.Value == null ? 0 : (int)CashDisbursementTransactionBookultraCombo.Value;
            myProductItem.mCashReceiptsId = CashReceiptsTransactionBookultraCombo.Value == null ? 0 : (int)CashReceiptsTransactionBookultraCombo.Value;
            myProductItem.mChartOfAccountIdReturn = ReturnultraCombo.Value == null ? 0 : (int)ReturnultraCombo.Value;

            myProductItem.mAtcCodeId = AtcCodeultraCombo.Value == null ? 0 : (int)AtcCodeultraCombo.Value;
            // The reference id and table are always cleared on save from this form.
            myProductItem.mRefId = 0;
            myProductItem.mRefTable = string.Empty;

            // Each deleted-rows collection is attached before the matching live rows are copied
            // from their grid, so the entity carries both sets for every child type.
            myProductItem.mProductItemPurchaseCollectionDeleted = deleted_ProductItemPurchaseCollection;
            LoadProductItemPurchaseFromFromControls(myProductItem);
            myProductItem.mProductItemSalesCollectionDeleted = deleted_ProductItemSalesCollection;
            LoadProductItemSalesFromFromControls(myProductItem);
            myProductItem.mProductItemCashDisbursementCollectionDeleted = deleted_ProductItemCashDisbursementCollection;
            LoadProductItemCashDisbursementFromFromControls(myProductItem);
            myProductItem.mProductItemCashReceiptsCollectionDeleted = deleted_ProductItemCashReceiptsCollection;
            LoadProductItemCashReceiptsFromFromControls(myProductItem);

            // Stamps the current user and the concurrency value captured at load time.
            myProductItem.mUserFullName = SessionUtil.user_name;
            myProductItem.mConcurrencyId = concurrency_id;
        }

        /// <summary>
        /// Collects every row bound to ultraGrid2 by casting its ListObject to ProductItemPurchase.
        /// The grid must be bound to that type, which the load and EndEditing methods ensure.
        /// </summary>
        private void LoadProductItemPurchaseFromFromControls(ProductItem myProductItem)
        {
            ProductItemPurchaseCollection col = new ProductItemPurchaseCollection();

            foreach (UltraGridRow lRow in ultraGrid2.Rows)
            {
                col.Add((ProductItemPurchase)lRow.ListObject);
            }

            myProductItem.mProductItemPurchaseCollection = col;
        }

        /// <summary>
        /// Same collection pattern as the purchase rows, reading ultraGrid3 as ProductItemSales
        /// objects.
        /// </summary>
        private void LoadProductItemSalesFromFromControls(ProductItem myProductItem)
        {
            ProductItemSalesCollection col = new ProductItemSalesCollection();

            foreach (UltraGridRow lRow in ultraGrid3.Rows)
            {
                col.Add((ProductItemSales)lRow.ListObject);
            }

            myProductItem.mProductItemSalesCollection = col;
        }

        /// <summary>
        /// Same collection pattern, reading ultraGrid4 as ProductItemCashDisbursement objects.
        /// </summary>
        private void LoadProductItemCashDisbursementFromFromControls(ProductItem myProductItem)
        {
            ProductItemCashDisbursementCollection col = new ProductItemCashDisbursementCollection();

            foreach (UltraGridRow lRow in ultraGrid4.Rows)
            {
                col.Add((ProductItemCashDisbursement)lRow.ListObject);
            }

            myProductItem.mProductItemCashDisbursementCollection = col;
        }

        /// <summary>
        /// Same collection pattern, reading ultraGrid5 as ProductItemCashReceipts objects.
        /// </summary>
        private void LoadProductItemCashReceiptsFromFromControls(ProductItem myProductItem)
        {
            ProductItemCashReceiptsCollection col = new ProductItemCashReceiptsCollection();

            foreach (UltraGridRow lRow in ultraGrid5.Rows)
            {
                col.Add((ProductItemCashReceipts)lRow.ListObject);
            }

            myProductItem.mProductItemCashReceiptsCollection = col;
        }

        /// <summary>
        /// Reverse of LoadProductItemFromFromControls. Scalar fields come from the entity, while
        /// the four child grids are queried again by the item's id through their own managers.
        /// </summary>
        private void LoadFormControlsFromProductItem(ProductItem myProductItem)
        {
            Idlabel.Text = myProductItem.mId.ToString();
            CodetextBox.Text = myProductItem.mCode;
            NametextBox.Text = myProductItem.mName;
            RemarktextBox.Text = myProductItem.mRemarks;
            CosttextBox.Text = myProductItem.mCost.ToString();
            PricetextBox.Text = myProductItem.mPrice.ToString();
            PurchasesTransactionBookultraCombo.Value = myProductItem.mChartOfAccountIdPayable;
            SalesTransactionBookultraCombo.Value = myProductItem.mChartOfAccountIdSales;
            CashDisbursementTransactionBookultraCombo.Value = myProductItem.mCashDisbursementId;
            CashReceiptsTransactionBookultraCombo.Value = myProductItem.mCashReceiptsId;
            ReturnultraCombo.Value = myProductItem.mChartOfAccountIdReturn;
            AtcCodeultraCombo.Value = myProductItem.mAtcCodeId;

            LoadFormControlsFromProductItemPurchase(myProductItem);
            LoadFormControlsFromProductItemSales(myProductItem);
            LoadFormControlsFromProductItemCashDisbursement(myProductItem);
            LoadFormControlsFromProductItemCashReceipts(myProductItem);

            // Keeps the row version so the next save of this record can detect changes made by
            // others in the meantime.
            concurrency_id = myProductItem.mConcurrencyId;
        }

        /// <summary>
        /// Binds ultraGrid2 to the purchase rows whose mProductItem matches the item's id.
        /// </summary>
        private void LoadFormControlsFromProductItemPurchase(ProductItem myProductItem)
        {
            ProductItemPurchaseCriteria Criteria = new ProductItemPurchaseCriteria();
            Criteria.mProductItem = myProductItem.mId;

            this.ultraGrid2.SetDataBinding(ProductItemPurchaseManager.GetList(Criteria), null, true, true);
            ultraGrid2.Refresh();
        }

        /// <summary>
        /// Binds ultraGrid3 to the sales rows that belong to the item.
        /// </summary>
        private void LoadFormControlsFromProductItemSales(ProductItem myProductItem)
        {
            ProductItemSalesCriteria Criteria = new ProductItemSalesCriteria();
            Criteria.mProductItem = myProductItem.mId;

            this.ultraGrid3.SetDataBinding(ProductItemSalesManager.GetList(Criteria), null, true, true);
            ultraGrid3.Refresh(); 
        }

        /// <summary>
        /// Binds ultraGrid4 to the cash-disbursement rows that belong to the item.
        /// </summary>
        private void LoadFormControlsFromProductItemCashDisbursement(ProductItem myProductItem)
        {
            ProductItemCashDisbursementCriteria Criteria = new ProductItemCashDisbursementCriteria();
            Criteria.mProductItem = myProductItem.mId;

            ultraGrid4.SetDataBinding(ProductItemCashDisbursementManager.GetList(Criteria), null, true, true);
            ultraGrid4.Refresh();
        }

        /// <summary>
        /// Binds ultraGrid5 to the cash-receipt rows that belong to the item.
        /// </summary>
        private void LoadFormControlsFromProductItemCashReceipts(ProductItem myProductItem)
        {
            ProductItemCashReceiptsCriteria Criteria = new ProductItemCashReceiptsCriteria();
            Criteria.mProductItem = myProductItem.mId;

            ultraGrid5.SetDataBinding(ProductItemCashReceiptsManager.GetList(Criteria), null, true, true);
            ultraGrid5.Refresh(); 
        }

        /// <summary>
        /// Returns the form to its idle state. It clears and hides the editing panel, marks the
        /// form as holding a new record, and empties the four child grids by binding fresh, empty
        /// collections of the right types.
        /// </summary>
        private void EndEditing()
        {
            ControlUtil.ClearConent(this.splitContainer1.Panel2);
            ControlUtil.HidePanel2(this.splitContainer1);
            Idlabel.Text = "0";

            ultraGrid2.SetDataBinding(new ProductItemPurchaseCollection(), null, true);
            ultraGrid2.Refresh();
            ultraGrid3.SetDataBinding(new ProductItemSalesCollection(), null, true);
            ultraGrid3.Refresh();
            ultraGrid4.SetDataBinding(new ProductItemCashDisbursementCollection(), null, true);
            ultraGrid4.Refresh();
            ultraGrid5.SetDataBinding(new ProductItemCashReceiptsCollection(), null, true);
            ultraGrid5.Refresh();
        }

        #endregion
        #region Events
        /// <summary>
        /// Recomputes the page size, record count and page count, then shows the first page.
        /// Default_Load calls it once directly, and pagingControl1 raises it again later.
        /// </summary>
        private void pagingControl1__FillGrid(object sender, EventArgs e)
        {
            // The "ALL" page size is stored as 0. Any other value must parse as an integer.
            mintPageSize = pagingControl1._PageSize == "ALL" ? 0 : int.Parse(pagingControl1._PageSize);

            ProductItemCriteria criteria = new ProductItemCriteria();

            mintTotalRecords = ProductItemManager.SelectCountForGetList(criteria);

            if (mintPageSize != 0)
            {
                // Rounds up. Example: 25 records with a page size of 10 gives 2 full pages plus 1
                // for the remainder, so 3 pages. With "ALL" there is always 1 page.
                mintPageCount = mintTotalRecords / mintPageSize;
                if (mintTotalRecords % mintPageSize > 0) mintPageCount++;
            }
            else
                mintPageCount = 1;

            mintCurrentPage = 0;
            LoadProductItem();
        }

        private void pagingControl1__FirstRecord(object sender, EventArgs e)
        {
            mintCurrentPage = 0;
            LoadProductItem();
        }

        /// <summary>
        /// Steps back one page and clamps at 0. If the index equals the page count, it is first
        /// pulled to the last valid index. Example: index 1 becomes 0, and index 0 stays 0.
        /// </summary>
        private void pagingControl1__PreviousRecord(object sender, EventArgs e)
        {
            if (mintCurrentPage == mintPageCount) mintCurrentPage = mintPageCount - 1;
            mintCurrentPage = mintCurrentPage - 1;

            if (mintCurrentPage < 1) mintCurrentPage = 0;

            LoadProductItem();
        }

        /// <summary>
        /// Steps forward one page and clamps at the last index, so with 3 pages index 2 stays 2.
        /// </summary>
        private void pagingControl1__NextRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintCurrentPage + 1;

            if (mintCurrentPage > mintPageCount -1) mintCurrentPage = mintPageCount -1;

            LoadProductItem();
        }

        /// <summary>
        /// Jumps to the last zero-based page, e.g. index 2 of 3 pages.
        /// </summary>
        private void pagingControl1__LastRecord(object sender, EventArgs e)
        {
            mintCurrentPage = mintPageCount -1;
            LoadProductItem();
        }

        /// <summary>
        /// Starts a blank record. Without insert permission it only shows a message. Otherwise it
        /// clears any previous edit before opening the panel.
        /// </summary>
        public void NewRecord()
        {
            if (!allow_insert)
            {
                MessageBox.Show(MessageUtil.add_exemption, SessionUtil.business_name + " - ProductItem", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                EndEditing();
                ControlUtil.ExpandPanel2(splitContainer1);
                CodetextBox.Focus();
            }
        }

        /// <summary>
        /// Requires a code and a name, at least one of price or cost, and at least one of the
        /// purchases or sales transaction books. It returns 0 at the first missing value and
        /// otherwise returns the result of SaveProductItem.
        /// </summary>
        public int SaveRecords()
        {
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
            if (PricetextBox.Text == string.Empty && CosttextBox.Text == string.Empty)
            {
                MessageUtil.Message("Enter price or cost.");
                return 0;
            }
            if (PurchasesTransactionBookultraCombo.Value == null && SalesTransactionBookultraCombo.Value == null)
            {
                MessageUtil.Message("Select purchases account or sales account");
                return 0;
            }
            
            return SaveProductItem();
        }

        public void CancelTransaction()
        {
            // The edit is discarded only when the user confirms the question.
            if (MessageUtil.MessageQuestion("Cancel transaction?")) EndEditing();
        }

        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageBox.Show(MessageUtil.delete_exemption, SessionUtil.business_name + " - ProductItem", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // With no active row there is nothing to delete (GetItem(0) would give null), as in AtcCode.
            else if (_mProductItemId != 0)
            {
                if (MessageUtil.MessageQuestion("Are you sure you want to delete  this record"))
                {
                    // Reloads the item from storage by id rather than using the grid row, then
                    // stamps the current user before deleting it.
                    ProductItem myProductItem = ProductItemManager.GetItem(_mProductItemId);
                    myProductItem.mUserFullName = SessionUtil.user_name;
                    ProductItemManager.Delete(myProductItem);

                    // Reloads the current page so the deleted row disappears.
                    LoadProductItem();
                }
            }
        }

        /// <summary>
        /// Only the permission message is shown: when printing is allowed, nothing else happens
        /// here.
        /// </summary>
        public void PrintRecords()
        {
            if (!allow_print)
            {
                MessageBox.Show(MessageUtil.print_exemption, SessionUtil.business_name + " - ProductItem", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #region ultraGrid1
        /// <summary>
        /// Applies the shared grid theme and makes cells editable on click.
        /// </summary>
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.True;
        }

        /// <summary>
        /// Opens the active record for editing. It relies on the double-clicked row also being the
        /// active row, because _mProductItemId reads ultraGrid1.ActiveRow.
        /// </summary>
        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Rows with no index carry no record id, so nothing is opened.
            if (e.Row.Index == -1) return;

            if (!allow_update)
            {
                MessageBox.Show(MessageUtil.edit_exemption, SessionUtil.business_name + " - ProductItem", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                ProductItem myProductItem;
                myProductItem = ProductItemManager.GetItem(_mProductItemId);

                LoadFormControlsFromProductItem(myProductItem);

                ControlUtil.ExpandPanel2(splitContainer1);
                CodetextBox.Focus();
            }
        }

        /// <summary>
        /// Routes deletion through DeleteRecords, which asks for confirmation and deletes through
        /// ProductItemManager.
        /// </summary>
        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            if (!allow_delete)
                MessageBox.Show(MessageUtil.delete_exemption, SessionUtil.business_name + " - ProductItem", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
                DeleteRecords();
            // The grid's own row removal is always cancelled, so the list changes only when
            // DeleteRecords reloads it.
            e.Cancel = true;
        }
        #endregion
        #endregion

        #endregion

        #region Plugin
        public Vellaza.Pelnonix.PluginInterface.IPluginHost PluginHost { get; set; }
        public Vellaza.Pelnonix.PluginInterface.IPlugin Plugin { get; set; }
        #endregion

        /// <summary>
        /// Reopens the editing panel only if the matching permission is held. An Idlabel of "0"
        /// means a new record and needs insert permission. Any other id needs update permission.
        /// </summary>
        private void leftArrow1__ExpandPanel(object sender, EventArgs e)
        {
            if (Idlabel.Text == "0" && allow_insert)
                ControlUtil.ExpandPanel2(splitContainer1);
            else if (Idlabel.Text != "0" && allow_update)
                ControlUtil.ExpandPanel2(splitContainer1);
        }

        private void rightArrow1__HidePanel(object sender, EventArgs e)
        {
            ControlUtil.HidePanel2(splitContainer1);
        }

        /// <summary>
        /// Permissions must be read before anything else, because the later NewRecord call and the
        /// paging and editing handlers check them.
        /// </summary>
        private void Default_Load(object sender, EventArgs e)
        {
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print, ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, Convert.ToInt32(Modules.ProductItem));

            #region pagingControl
            // The handlers are attached before the first fill is run directly, so later changes on
            // pagingControl1 reach this form.
            this.pagingControl1._FillGrid += new EventHandler(pagingControl1__FillGrid);
            this.pagingControl1._FirstRecord += new EventHandler(pagingControl1__FirstRecord);
            this.pagingControl1._PreviousRecord += new EventHandler(pagingControl1__PreviousRecord);
            this.pagingControl1._NextRecord += new EventHandler(pagingControl1__NextRecord);
            this.pagingControl1._LastRecord += new EventHandler(pagingControl1__LastRecord);
            pagingControl1__FillGrid(this, e);
            #endregion

            this.leftArrow1._ExpandPanel += new EventHandler(leftArrow1__ExpandPanel);
            this.rightArrow1._HidePanel += new EventHandler(rightArrow1__HidePanel);

            // The form starts with only the list visible.
            this.splitContainer1.Panel2Collapsed = true;

            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.BackColor = ThemeUtil.back_color;

            // Attaches ControlUtil's enter and leave handlers to the text boxes in the editing
            // panel.
            ControlUtil.TextBoxEnterLeaveEventHandler(this.splitContainer1.Panel2);

            UltraComboUtil.ChartOfAccount(ReturnultraCombo);
            UltraComboUtil.AtcCode(AtcCodeultraCombo);

            // Each transaction-book combo is filled with a different book-kind code, in the form
            // UltraComboUtil.TransactionBook expects.
            UltraComboUtil.TransactionBook(PurchasesTransactionBookultraCombo, "AP");
            UltraComboUtil.TransactionBook(SalesTransactionBookultraCombo, "AR");
            UltraComboUtil.TransactionBook(CashDisbursementTransactionBookultraCombo, "PV");
            UltraComboUtil.TransactionBook(CashReceiptsTransactionBookultraCombo, "CRV");

            // Stores the chart-of-account list for parent id 1 in the session for other code to
            // use.
            ChartOfAccountCriteria chartOfAccountCriteria = new ChartOfAccountCriteria();
            chartOfAccountCriteria.mParentId = 1;
            SessionUtil.mChartOfAccountCollection = Vellaza.Pelnonix.Bll.ChartOfAccountManager.GetList(chartOfAccountCriteria);

            // In stand-alone mode, insert is forced on even if UserValidate denied it, and the
            // form opens on a blank record.
            if (mICRUDToServer)
            {
                allow_insert = true;
                NewRecord();
            }
        }

        /// <summary>
        /// In stand-alone mode the form closes even if the user declined the cancel question.
        /// </summary>
        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
            if (mICRUDToServer) Close();
        }

        /// <summary>
        /// In stand-alone mode, the id (0 on any failure) is handed to the caller through
        /// mProductItemId before closing.
        /// </summary>
        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            int id = SaveRecords();
            if (mICRUDToServer)
            {
                mProductItemId = id;
                Close();
            }
        }

        /// <summary>
        /// Opens the account search dialog modally and writes the chosen account id into the combo
        /// selected by the code. A dismissed dialog (null result) changes nothing.
        /// </summary>
        private void LoadChartOfAccount(int id)
        {
            ChartOfAccount.SearchChartOfAccount lfrm = new ChartOfAccount.SearchChartOfAccount();
            lfrm.ShowDialog();
            if (lfrm.mChartOfAccount == null) return;

            switch(id)
            {
                // Only code 3 is handled, and it targets the return-account combo. Other codes are
                // ignored.
                case 3: ReturnultraCombo.Value = lfrm.mChartOfAccount.mId; break;
                default:
                    break;
            }
        }

        private void ReturnlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's Tag must hold an integer string, or int.Parse throws.
            LoadChartOfAccount(int.Parse(ReturnlinkLabel.Tag.ToString()));
        }

        private void CosttextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Numeric-decimal key filtering is applied to the cost box through ControlUtil.
            ControlUtil.TextBoxNumericDecimal_KeyPress(sender, e);
        }
    }
}
