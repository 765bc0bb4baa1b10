/*
 * Drives a product maintenance form: it lists product records in a grid, turns the edit controls
 * into a Product entity, validates and saves it, and then saves the linked ProductItem's purchase,
 * sales, cash disbursement and cash receipts rows taken from four other grids. LoadProduct fills
 * the main grid through ProductManager.GetList, filtering by date only when both date pickers are
 * checked. SaveProduct runs LoadProductFromFormControls, Validate, ProductManager.Save and
 * ProductItemManager.Save in that order, then calls EndEditing. The steps share form state: the
 * main grid's active row (read through _mId), the four deleted-row collections, the item type
 * string and the canvass values set by callers. Loading is skipped whenever mICRUDToServer is set,
 * and SaveProduct reloads the grid only outside edit mode.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities.CustomControls;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.Utilities;
using Vellaza.Solrenex.MaintenanceUI;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Vellaza.Solrenex.SupplierUI;
using Vellaza.Pelnonix.PluginInterface;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;

namespace Vellaza.Solrenex.Product
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        LoginCredentials Credentials = new LoginCredentials();
        bool allow_select;
        bool allow_insert;
        bool allow_update;
        bool allow_delete;
        bool allow_print;
        bool allow_approved;
        bool allow_checked;
        bool allow_noted;
        bool allow_prepared;
        bool allow_received;

        /// <summary>
        /// When true, LoadProduct returns at once without touching the grid, so no list is fetched
        /// or rebound.
        /// </summary>
        public bool mICRUDToServer { get; set; }
        /// <summary>
        /// Read by SaveProduct after a successful save: in edit mode the main grid is not reloaded,
        /// so the saved row keeps whatever values the grid already shows.
        /// </summary>
        public bool mEditMode { get; set; }
        public int mProductId { get; set; }
        public int _SupplierId { get; set; }
        public int _UnitId { get; set; }
        public int _CurrencyId { get; set; }
        /// <summary>
        /// Copied on every build into the product's mIsFromCanvassReg, together with
        /// _FromCanvassDetilIdItem below, so both must be set before SaveProduct runs.
        /// </summary>
        public bool _IsFromCanvassReg { get; set; }
        public int _FromCanvassDetilIdItem { get; set; }
        public string _ItemFromCanvass { get; set; }
        /// <summary>
        /// Passed through unchanged as mItemType; it is not derived from which of the item, project
        /// or fixed asset radio buttons is checked.
        /// </summary>
        public string _SelectedItemType { get; set; }
        public int _ProjectId { get; set; }
        public int _ProjectPhaseId { get; set; }
        public int _ProjectDescriptionId { get; set; }
        public int _DepartmentId { get; set; }
        /// <summary>
        /// Set to true as soon as the product passes validation and ProductManager.Save returns,
        /// whatever id that call gives back and before the linked ProductItem is saved.
        /// </summary>
        public bool _RegistrationCompleted { get; set; }
        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }

        private TextBox clickedTextBox;

        private SplitContainer splitContainer1;
        private UltraGrid ultraGrid1;
        private Panel panel11;
        private Label label18;
        private Label label3;
        private Label Idlabel;
        private Panel OptionTypepanel;
        private CustomButton button1;
        private Panel panel1;
        private Panel panel3;
        private GroupBox conversiongroupBox;
        private GroupBox groupBox3;
        public TextBox UnitPricetextBox;
        private Label UnitPricelabel;
        private CheckBox ConversioncheckBox;
        public TextBox ReorderLeveltextBox;
        public TextBox DiscrepancyRatetextBox;
        private UltraCombo InventoryultraCombo;
        private Label label15;
        private UltraCombo CurrencyultraCombo;
        private Label label17;
        private GroupBox groupBox2;
        private UltraCombo GroupingultraCombo;
        private UltraCombo LocationultraCombo;
        private UltraCombo TrackingultraCombo;
        private UltraCombo CategoryultraCombo;
        private TextBox CodetextBox;
        public TextBox ApprovedBytextBox;
        private UltraCombo UnitultraCombo;
        private Panel panel2;
        private Label label22;
        private Label label10;
        private Label label11;
        private Label label13;
        private Label label9;
        private Label label14;
        public Label ApprovedByIdlabel;
        private Label label16;
        private Label label7;
        private Label label8;
        private Label namelabel;
        private Label label4;
        private CheckBox PostcheckBox;
        public TextBox BeginningQtytextBox;
        private Label label24;
        public TextBox UnitCosttextBox;
        private Label label23;
        public TextBox gitQtytextBox;
        public TextBox bufferQtytextBox;
        private Label label26;
        private Label label25;
        private Panel panel4;
        private Label label28;
        private DateTimePicker OnhandQtydateTimePicker;
        private Label label30;
        private UltraCombo InventoryCategoryultraCombo;
        private Label label5;
        private Label label19;
        private Label label21;
        private Panel panel5;
        private Panel panel6;
        private Panel panel7;
        public TextBox OnhandQtytextBox;
        private Label label31;
        private PictureBox AprrovedpictureBox;
        private Label label2;
        public TextBox PercentagetextBox;
        private Label label32;
        private UltraCombo OperatorultraCombo;
        private UltraCombo ConversionultraCombo;
        public TextBox ConversionValuetextBox;
        private PictureBox DisapprovedpictureBox;
        public ExpandPanelControl expandPanelControl1;
        public CollapsePanelControl collapsePanelControl1;
        public TextBox NametextBox;
        public TextBox DisapprovedByNametextBox;
        private Label label35;
        public Label DisapprovedByIdlabel;
        public TextBox RemarkstextBox;
        private Label label27;
        private Label label37;
        private Label label36;
        private UltraCombo DepartmentultraCombo;
        public CustomButton Resetbutton;
        private UltraCombo ProjectPhaseultraCombo;
        private UltraCombo ProjectultraCombo;
        private RadioButton ProjectradioButton;
        private RadioButton ItemradioButton;
        private UltraCombo ProjectDescriptionultraCombo;
        private Label label20;
        private Label label12;
        private Label label6;
        private Label label33;
        private Label label29;
        public UltraCombo SupplierultraCombo;
        private Label descriptionlabel;
        private Label phaselabel;
        private Label projectlabel;
        private Label categorylabel;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButton7;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripButton8;
        private ToolStripButton refreshtoolStripButton;
        private LinkLabel importlinkLabel;
        private Panel panel8;
        private Label label39;
        private Label label40;
        private DateTimePicker dateTimePicker2;
        private DateTimePicker dateTimePicker1;
        private CustomButton searchbutton;
        private RadioButton fixedAssetradioButton;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabControl ultraTabControl1;
        private Panel panel9;
        private Panel panel10;
        private Label label34;
        private UltraCombo AtcCodeultraCombo;
        private UltraTabControl ultraTabControl2;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraGrid ultraGrid2;
        private Panel TransactionBookpanel;
        private UltraCombo PurchasesTransactionBookultraCombo;
        private UltraTabPageControl ultraTabPageControl4;
        private UltraGrid ultraGrid3;
        private Label label41;
        private Panel panel12;
        private UltraCombo SalesTransactionBookultraCombo;
        private Label label42;
        private UltraTabPageControl ultraTabPageControl5;
        private UltraGrid ultraGrid4;
        private Label label43;
        private Panel panel13;
        private UltraCombo CashDisbursementTransactionBookultraCombo;
        private Label label44;
        private UltraTabPageControl ultraTabPageControl6;
        private UltraGrid ultraGrid5;
        private Label label45;
        private Panel panel14;
        private UltraCombo CashReceiptsTransactionBookultraCombo;
        private Label label46;
        private Label label38;
        private Label label1;
        private Panel statuspanel;
        private Pelnonix.Controls.SearchAccountsControl searchAccountsControl11;
        private Pelnonix.Controls.SearchAccountsControl searchAccountsControl12;
        private Pelnonix.Controls.SearchAccountsControl searchAccountsControl13;
        private Pelnonix.Controls.SearchAccountsControl searchAccountsControl14;
        public ICRUDButton icrudButton1;
        private IContainer components = null;

        #region Properties
        /// <summary>
        /// Gives the id of the product behind the main grid's active row. It yields 0 when there is
        /// no active row, when the row index is -1, or when the row's ListObject is not a Product.
        /// The `as` cast makes that last case return 0 instead of throwing.
        /// </summary>
        private int _mId
        {
            get
            {
                if (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.Index == -1)
                    return 0;

                Solrenex.BusinessEntities.Product _product = ultraGrid1.ActiveRow.ListObject as Solrenex.BusinessEntities.Product;
                return _product != null ? _product.mId : 0;
            }
        }
        #endregion

        /// <summary>
        /// InitializeComponent creates every control these methods read, so it must run before any
        /// load or save.
        /// </summary>
        public Default()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wraps the fetch in FetchData_LoadingUtil.LoadDataWithLoadingForm. The lambda may run off
        /// the UI thread, so all control access goes through Invoke when InvokeRequired is true.
        /// Both branches build the same criteria, rebind ultraGrid1 and call RefreshAllSelection,
        /// and UpdateRowCount then reports the new row count.
        /// </summary>
        private void LoadProduct()
        {
            if (!mICRUDToServer)
            {
                FetchData_LoadingUtil.LoadDataWithLoadingForm(() =>
                {
                    ProductCriteria criteria = null;
                    // InvokeRequired is true when the lambda runs on a thread other than the
                    // form's, and grid binding and picker reads must then be marshalled back. The
                    // else branch is the same work done directly.
                    if (InvokeRequired)
                    {
                        Invoke(new Action(() => 
                        {
                            criteria = new ProductCriteria();
                            // Both pickers must be checked for any date filter. For example, if
                            // dateTimePicker1 is checked and dateTimePicker2 is not, the criteria
                            // keeps its default dates. The .Date calls drop the time of day, so
                            // picking 14:30 on a day sends that day's midnight.
                            if (dateTimePicker1.Checked && dateTimePicker2.Checked)
                            {
                                criteria.mStartDate = dateTimePicker1.Value.Date;
                                criteria.mEndDate = dateTimePicker2.Value.Date;
                            }
                            ultraGrid1.SetDataBinding(ProductManager.GetList(criteria), null, true);
                            ultraGrid1.Refresh();
                            // Runs after the rebinding, because the selections it refreshes depend
                            // on the freshly bound list.
                            RefreshAllSelection();
                        }));
                    }
                    else
                    {
                        criteria = new ProductCriteria();
                        if (dateTimePicker1.Checked && dateTimePicker2.Checked)
                        {
                            criteria.mStartDate = dateTimePicker1.Value.Date;
                            criteria.mEndDate = dateTimePicker2.Value.Date;
                        }
                        ultraGrid1.SetDataBinding(ProductManager.GetList(criteria), null, true);
                        ultraGrid1.Refresh();
                        RefreshAllSelection();
                    }
                    // Reports the number of rows now bound to ultraGrid1 through the
                    // IRowCountUpdater contract, once per load.
                    UpdateRowCount(ultraGrid1.Rows.Count);
                });
            }
        }

        /// <summary>
        /// Builds a fresh collection from every ultraGrid2 row, in grid order, and replaces the
        /// ProductItem's purchase collection with it. Because of the `as` cast, a row whose
        /// ListObject is not a ProductItemPurchase adds null rather than throwing.
        /// </summary>
        private void LoadProductItemPurchaseFromFromControls(ProductItem myProductItem)
        {
            ProductItemPurchaseCollection collection = new ProductItemPurchaseCollection();
            foreach (UltraGridRow row in ultraGrid2.Rows)
                collection.Add(row.ListObject as ProductItemPurchase);

            myProductItem.mProductItemPurchaseCollection = collection;
        }

        /// <summary>
        /// Same pattern as the purchase loader, applied to ultraGrid3 and the sales collection; the
        /// whole collection is replaced, not merged.
        /// </summary>
        private void LoadProductItemSalesFromFromControls(ProductItem myProductItem)
        {
            ProductItemSalesCollection collection = new ProductItemSalesCollection();
            foreach (UltraGridRow row in ultraGrid3.Rows)
                collection.Add(row.ListObject as ProductItemSales);

            myProductItem.mProductItemSalesCollection = collection;
        }

        /// <summary>
        /// Same pattern applied to ultraGrid4 and the cash disbursement collection.
        /// </summary>
        private void LoadProductItemCashDisbursementFromFromControls(ProductItem myProductItem)
        {
            ProductItemCashDisbursementCollection collection = new ProductItemCashDisbursementCollection();
            foreach (UltraGridRow row in ultraGrid4.Rows)
                collection.Add(row.ListObject as ProductItemCashDisbursement);

            myProductItem.mProductItemCashDisbursementCollection = collection;
        }

        /// <summary>
        /// Same pattern applied to ultraGrid5 and the cash receipts collection.
        /// </summary>
        private void LoadProductItemCashReceiptsFromFromControls(ProductItem myProductItem)
        {
            ProductItemCashReceiptsCollection collection = new ProductItemCashReceiptsCollection();
            foreach (UltraGridRow row in ultraGrid5.Rows)
                collection.Add(row.ListObject as ProductItemCashReceipts);

            myProductItem.mProductItemCashReceiptsCollection = collection;
        }

        /// <summary>
        /// Returns the id from ProductManager.Save, or 0 when validation fails and nothing is
        /// written. The linked ProductItem is saved only when ProductItemManager.GetProductItemId
        /// finds one for the saved product. With no linked item, the four mapping grids and their
        /// deleted rows are not written in this call.
        /// </summary>
        private int SaveProduct()
        {
            Solrenex.BusinessEntities.Product product = new Solrenex.BusinessEntities.Product();
            LoadProductFromFormControls(product);

            // Validate runs before any write; a product with broken rules never reaches
            // ProductManager.Save.
            if (product.Validate())
            {
                int result = ProductManager.Save(product);
                _RegistrationCompleted = true;

                int id =  ProductItemManager.GetProductItemId(result);
                // An id of 0 or less means no ProductItem is linked to this product, so the
                // mapping grids are skipped.
                if (id > 0)
                {
                    ProductItem myProductItem = ProductItemManager.GetItem(ProductItemManager.GetProductItemId(result));

                    // Each deleted collection is assigned before the matching grid rows are
                    // loaded, so removals and current rows go to storage together in the single
                    // ProductItemManager.Save call.
                    myProductItem.mProductItemPurchaseCollectionDeleted = deleted_ProductItemPurchaseCollection;
                    LoadProductItemPurchaseFromFromControls(myProductItem);

                    myProductItem.mProductItemSalesCollectionDeleted = deleted_ProductItemSalesCollection;
                    LoadProductItemSalesFromFromControls(myProductItem);

                    myProductItem.mProductItemCashDisbursementCollectionDeleted = deleted_ProductItemCashDisbursementCollection;
                    LoadProductItemCashDisbursementFromFromControls(myProductItem);

                    myProductItem.mProductItemCashReceiptsCollectionDeleted = deleted_ProductItemCashReceiptsCollection;
                    LoadProductItemCashReceiptsFromFromControls(myProductItem);

                    // The full name comes from Pelnonix.Utilities.SessionUtil, while the product's
                    // mUserId comes from Solrenex.Utilities.SessionUtil; the two sessions must
                    // both be set up.
                    myProductItem.mUserFullName = Pelnonix.Utilities.SessionUtil.user_full_name;
                    int result_id = ProductItemManager.Save(myProductItem);
                }

                // Runs only on the success path. When mEditMode is true the grid is not reloaded
                // after EndEditing.
                EndEditing();
                if (!mEditMode)
                    LoadProduct();

                return result;
            }
            else
            {
                // Broken rules are shown in a topmost modal list, so the save does not continue
                // until the user closes it. The 0 returned afterwards tells callers that nothing
                // was saved.
                ValidationListForm vf = new ValidationListForm();
                vf.mBrokenRules = product.BrokenRules;
                vf.TopMost = true;
                vf.ShowDialog();
                return 0;
            }
        }

        /// <summary>
        /// Copies every edit control into myProduct. Idlabel, ApprovedByIdlabel and
        /// DisapprovedByIdlabel must hold plain integer text, because int.Parse throws
        /// FormatException on empty or non-numeric text. Combo values go through
        /// ControlUtil.UltraComboReturnValue, and numeric text boxes go through TextBoxDecimal, or
        /// TextBoxInt for the buffer and goods-in-transit quantities.
        /// </summary>
        private void LoadProductFromFormControls(Solrenex.BusinessEntities.Product myProduct)
        {
            Solrenex.BusinessEntities.Product oldProduct = ProductManager.GetItem(_mId);

            myProduct.mId = int.Parse(Idlabel.Text);
            myProduct.mName = NametextBox.Text;
            myProduct.mUnitId = ControlUtil.UltraComboReturnValue(UnitultraCombo);
            myProduct.mPost = PostcheckBox.Checked;
            myProduct.mUserId = Solrenex.Utilities.SessionUtil.mUser.mId;
            myProduct.mTrackingId = ControlUtil.UltraComboReturnValue(TrackingultraCombo);
            myProduct.mLocationId = ControlUtil.UltraComboReturnValue(LocationultraCombo);
            myProduct.mGroupingId = ControlUtil.UltraComboReturnValue(GroupingultraCombo);
            myProduct.mCurrencyId = ControlUtil.UltraComboReturnValue(CurrencyultraCombo);
            // mPurchaseId is always written as 0 from this form.
            myProduct.mPurchaseId = 0;
            myProduct.mInventoryTypeId = ControlUtil.UltraComboReturnValue(InventoryCategoryultraCombo);
            myProduct.mUnitPrice = ControlUtil.TextBoxDecimal(UnitPricetextBox);
            myProduct.mUnitCost = ControlUtil.TextBoxDecimal(UnitCosttextBox);
            myProduct.mBeginningQty = ControlUtil.TextBoxDecimal(BeginningQtytextBox);
            myProduct.mBufferQty = ControlUtil.TextBoxInt(bufferQtytextBox);
            myProduct.mGitQty = ControlUtil.TextBoxInt(gitQtytextBox);
            myProduct.mApprovedById = int.Parse(ApprovedByIdlabel.Text);
            myProduct.mDisapprovedById = int.Parse(DisapprovedByIdlabel.Text);
            myProduct.mDepartmentId = ControlUtil.UltraComboReturnValue(DepartmentultraCombo);
            myProduct.mSupplierId = ControlUtil.UltraComboReturnValue(SupplierultraCombo);
            myProduct.mRemarks = RemarkstextBox.Text;
            myProduct.mItemType = _SelectedItemType;
            // The checked radio button decides which field group is kept. Item keeps category,
            // inventory, rates and conversion settings and zeroes the project ids. Project keeps
            // the project, phase and description ids and zeroes the rest. Fixed asset zeroes both
            // groups. If none is checked, these fields keep the Product's initial values.
            if (ItemradioButton.Checked)
            {
                myProduct.mProductCategoryId = ControlUtil.UltraComboReturnValue(CategoryultraCombo);
                myProduct.mInventoryId = ControlUtil.UltraComboReturnValue(InventoryultraCombo);
                myProduct.mProjectId = 0;
                myProduct.mProjectPhaseId = 0;
                myProduct.mProjectDescriptionId = 0;
                myProduct.mDiscrepancyRate = ControlUtil.TextBoxDecimal(DiscrepancyRatetextBox);
                myProduct.mReorderLevel = ControlUtil.TextBoxDecimal(ReorderLeveltextBox);
                myProduct.mPercentageValue = ControlUtil.TextBoxDecimal(PercentagetextBox);
                myProduct.mIsconversion = ConversioncheckBox.Checked;
                myProduct.mConversionValue = ControlUtil.TextBoxDecimal(ConversionValuetextBox);
                myProduct.mOperatorId = ControlUtil.UltraComboReturnValue(OperatorultraCombo);
            }
            else if (ProjectradioButton.Checked) 
            {
                myProduct.mProductCategoryId = 0;
                myProduct.mInventoryId = 0;
                myProduct.mProjectId = ControlUtil.UltraComboReturnValue(ProjectultraCombo);
                myProduct.mProjectPhaseId = ControlUtil.UltraComboReturnValue(ProjectPhaseultraCombo);
                myProduct.mProjectDescriptionId = ControlUtil.UltraComboReturnValue(ProjectDescriptionultraCombo);
                myProduct.mDiscrepancyRate = 0.00m;
                myProduct.mReorderLevel = 0.00m;
                myProduct.mPercentageValue = 0.00m;
                myProduct.mIsconversion = false;
                myProduct.mConversionValue = 0.00m;
                myProduct.mOperatorId = 0;
            }
            else if (fixedAssetradioButton.Checked)
            {
                myProduct.mProductCategoryId = 0;
                myProduct.mInventoryId = 0;
                myProduct.mProjectId = 0;
                myProduct.mProjectPhaseId = 0;
                myProduct.mProjectDescriptionId = 0;
                myProduct.mDiscrepancyRate = 0.00m;
                myProduct.mReorderLevel = 0.00m;
                myProduct.mPercentageValue = 0.00m;
                myProduct.mIsconversion = false;
                myProduct.mConversionValue = 0.00m;
                myProduct.mOperatorId = 0;
            }
            // Both canvass values come from properties set on the form, not from controls, and are
            // written whichever radio button is checked.
            myProduct.mIsFromCanvassReg = _IsFromCanvassReg;
            myProduct.mFromCanvassDetailIdItem = _FromCanvassDetilIdItem;

            #region Tab Control First Tab
            // A null combo Value becomes 0. Otherwise the Value is unboxed to int, which throws
            // InvalidCastException unless the boxed value is exactly an int; a boxed long of 5,
            // for example, would fail.
            myProduct.mAtcCodeId = AtcCodeultraCombo.Value == null ? 0 : (int)AtcCodeultraCombo.Value;
            #endregion
            #region Tab Control Second Tab
            // The purchases account combo maps to mChartOfAccountIdPayable, with the same
            // null-to-0 and unboxing rule as the ATC code.
            myProduct.mChartOfAccountIdPayable = PurchasesTransactionBookultraCombo.Value == null ? 0 : (int)PurchasesTransactionBookultraCombo.Value;
            #endregion
            #region Tab Control Third Tab
            // The sales account combo maps to mChartOfAccountIdSales, using the same rule.
            myProduct.mChartOfAccountIdSales = SalesTransactionBookultraCombo.Value == null ? 0 : (int)SalesTransactionBookultraCombo.Value;
            #endregion
            #region Tab Control Fourth Tab
            // The cash disbursement combo maps to mCashDisbursementId, using the same rule.
            myProduct.mCashDisbursementId = CashDisbursementTransactionBookultraCombo.Value == null ? 0 : (int)CashDisbursementTransactionBookultraCombo.Value;
            #endregion
            #region Tab Control Fifth Tab
            // The cash receipts combo maps to mCashReceiptsId, using the same rule.
            myProduct.mCashReceiptsId = CashReceiptsTransactionBookultraCombo.Value == null ? 0 : (int)CashReceiptsTransactionBookultraCombo.Value;
            #endregion
        }

        /// <summary>
        /// Rows removed from each mapping grid during one edit are collected here and handed to
        /// ProductItem on save so they can be deleted from storage; EndEditing empties them.
        /// </summary>
        ProductItemPurchaseCollection deleted_ProductItemPurchaseCollection = new ProductItemPurchaseCollection();
        /// <summary>
        /// SaveProduct attaches this collection as mProductItemSalesCollectionDeleted, immediately
        /// before replacing the live sales rows from ultraGrid3.
        /// </summary>
        ProductItemSalesCollection deleted_ProductItemSalesCollection = new ProductItemSalesCollection();
        /// <summary>
        /// SaveProduct attaches this collection as mProductItemCashDisbursementCollectionDeleted
        /// before loading the rows from ultraGrid4.
        /// </summary>
        ProductItemCashDisbursementCollection deleted_ProductItemCashDisbursementCollection = new ProductItemCashDisbursementCollection();
        /// <summary>
        /// SaveProduct attaches this collection as mProductItemCashReceiptsCollectionDeleted before
        /// loading the rows from ultraGrid5.
        /// </summary>
        ProductItemCashReceiptsCollection deleted_ProductItemCashReceiptsCollection = new ProductItemCashReceiptsCollection();
    }
}
