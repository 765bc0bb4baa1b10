/*
 * Drives the product maintenance form: it loads a stored product and its four accounting-book
 * grids into the edit panel, checks and saves edits, deletes products, and records approval or
 * disapproval through a login dialog. Default_Load must run first, because it fills the allow_*
 * permission flags that nearly every action checks before doing anything. The grid handlers, the
 * ICRUD methods and the panel buttons share form state: _mId picks the product to open or delete,
 * the four deleted_ collections hold removed grid rows, and clickedTextBox tells the shared
 * login-closing handler whether it is approving or disapproving. EndEditing is the common reset
 * point for new, cancelled and freshly loaded forms.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Utilities;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.PluginInterface;
using UltraComboUtil = Vellaza.Solrenex.Utilities.UltraComboUtil;
using SessionUtil = Vellaza.Solrenex.Utilities.SessionUtil;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using ThemeUtil = Vellaza.Solrenex.Utilities.ThemeUtil;

namespace Vellaza.Solrenex.Product
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        #region Load
        /// <summary>
        /// Copies every field of the product into the edit controls, then derives the item type
        /// radios and, if an accounting settings record exists, fills the four accounting grids.
        /// Setting combo values and texts here can fire their change handlers, so
        /// ApprovedBytextBox_TextChanged and UnitultraCombo_ValueChanged run as a side effect of
        /// loading.
        /// </summary>
        private void LoadFormControlsFromProduct(BusinessEntities.Product myProduct)
        {
            Idlabel.Text = myProduct.mId.ToString();
            CodetextBox.Text = myProduct.mCode;
            NametextBox.Text = myProduct.mName;
            UnitultraCombo.Value = myProduct.mUnitId;
            CategoryultraCombo.Value = myProduct.mProductCategoryId;
            PostcheckBox.Checked = myProduct.mPost;
            TrackingultraCombo.Value = myProduct.mTrackingId;
            LocationultraCombo.Value = myProduct.mLocationId;
            GroupingultraCombo.Value = myProduct.mGroupingId;
            CurrencyultraCombo.Value = myProduct.mCurrencyId;
            InventoryultraCombo.Value = myProduct.mInventoryId;
            InventoryCategoryultraCombo.Value = myProduct.mInventoryTypeId;
            // "N0" rounds to a whole number with group separators, so under a culture such as
            // en-US 1234.6 shows as "1,235"; "N2" below keeps two decimals, so 1500 shows as
            // "1,500.00". On-hand quantity alone uses the plain ToString form.
            DiscrepancyRatetextBox.Text = myProduct.mDiscrepancyRate.ToString("N0");
            ReorderLeveltextBox.Text = myProduct.mReorderLevel.ToString("N0");
            ConversioncheckBox.Checked = myProduct.mIsconversion;
            ApprovedByIdlabel.Text = myProduct.mApprovedById.ToString();
            DisapprovedByIdlabel.Text = myProduct.mDisapprovedById.ToString();
            ApprovedBytextBox.Text = myProduct.mApprovedByName;
            DisapprovedByNametextBox.Text = myProduct.mDisapprovedByName;
            UnitPricetextBox.Text = myProduct.mUnitPrice.ToString("N2");
            UnitCosttextBox.Text = myProduct.mUnitCost.ToString("N2");
            BeginningQtytextBox.Text = myProduct.mBeginningQty.ToString("N2");
            OnhandQtytextBox.Text = myProduct.mOnhandQty.ToString();
            bufferQtytextBox.Text = myProduct.mBufferQty.ToString("N0");
            gitQtytextBox.Text = myProduct.mGitQty.ToString("N0");
            ConversionValuetextBox.Text = myProduct.mConversionValue.ToString("N2");
            PercentagetextBox.Text = myProduct.mPercentageValue.ToString("N2");
            OperatorultraCombo.Value = myProduct.mOperatorId;
            DepartmentultraCombo.Value = myProduct.mDepartmentId;
            SupplierultraCombo.Value = myProduct.mSupplierId;
            RemarkstextBox.Text = myProduct.mRemarks;

            // The three item type strings are matched exactly and case-sensitively. A value that
            // matches none of them, such as null or "general", leaves the radios as they were, yet
            // it is still copied into _SelectedItemType below.
            if (myProduct.mItemType == "General")
            {
                ItemradioButton.Checked = true;
                ProjectradioButton.Checked = false;
                fixedAssetradioButton.Checked = false;
            }
            else if (myProduct.mItemType == "Project Related")
            {
                ItemradioButton.Checked = false;
                ProjectradioButton.Checked = true;
                fixedAssetradioButton.Checked = false;
                
            }
            else if (myProduct.mItemType == "Fixed Asset")
            {
                ItemradioButton.Checked = false;
                ProjectradioButton.Checked = false;
                fixedAssetradioButton.Checked = true;
                
            }
           _SelectedItemType = myProduct.mItemType;
            ProjectultraCombo.Value = myProduct.mProjectId;
            ProjectPhaseultraCombo.Value = myProduct.mProjectPhaseId;
            ProjectDescriptionultraCombo.Value = myProduct.mProjectDescriptionId;
            _IsFromCanvassReg = myProduct.mIsFromCanvassReg;
            _FromCanvassDetilIdItem = myProduct.mFromCanvassDetailIdItem;
            SetItemType(myProduct.mItemType);

            // The book combos are filled before their values are copied to the mLoaded fields, so
            // those fields hold what the combos accepted and not the raw product values.
            PurchasesTransactionBookultraCombo.Value = myProduct.mChartOfAccountIdPayable;
            SalesTransactionBookultraCombo.Value = myProduct.mChartOfAccountIdSales;
            CashDisbursementTransactionBookultraCombo.Value = myProduct.mCashDisbursementId;
            CashReceiptsTransactionBookultraCombo.Value = myProduct.mCashReceiptsId;
            mLoadedPurchasesBookId = PurchasesTransactionBookultraCombo.Value;
            mLoadedSalesBookId = SalesTransactionBookultraCombo.Value;
            mLoadedCashDisbursementBookId = CashDisbursementTransactionBookultraCombo.Value;
            mLoadedCashReceiptsBookId = CashReceiptsTransactionBookultraCombo.Value;
            AtcCodeultraCombo.Value = myProduct.mAtcCodeId;
            // A positive id from GetProductItemId means an accounting settings record exists for
            // this product. The same lookup runs a second time to fetch that record, and the four
            // grids are loaded from it.
            if (ProductItemManager.GetProductItemId(myProduct.mId) > 0)
            {
                ProductItem myProductItem = ProductItemManager.GetItem(ProductItemManager.GetProductItemId(myProduct.mId));
                LoadFormControlsFromProductItemPurchase(myProductItem);
                LoadFormControlsFromProductItemSales(myProductItem);
                LoadFormControlsFromProductItemCashDisbursement(myProductItem);
                LoadFormControlsFromProductItemCashReceipts(myProductItem);
            }
        }
        private void SetItemType(string itemType)
        {
        }
        /// <summary>
        /// Checks the radio button whose Text equals value and unchecks the others. Only direct
        /// children of panel are looked at, and when no text matches, every radio ends up
        /// unchecked.
        /// </summary>
        private void SetRadioButton(Control panel, string value)
        {
            foreach (var radioButton in panel.Controls.OfType<RadioButton>())
            {
                radioButton.Checked = radioButton.Text == value;
            }
        }
        /// <summary>
        /// Binds ultraGrid2 to the purchase rows of the given settings record. The sales, cash
        /// disbursement and cash receipts loaders below do the same for ultraGrid3, ultraGrid4 and
        /// ultraGrid5, each with its own criteria and manager.
        /// </summary>
        private void LoadFormControlsFromProductItemPurchase(ProductItem myProductItem)
        {
            ProductItemPurchaseCriteria oProductItemCriteria = new ProductItemPurchaseCriteria();
            oProductItemCriteria.mProductItem = myProductItem.mId;
            ultraGrid2.SetDataBinding(ProductItemPurchaseManager.GetList(oProductItemCriteria), null,true, true);
            ultraGrid2.Refresh();
        }
        private void LoadFormControlsFromProductItemSales(ProductItem myProductItem)
        {
            ProductItemSalesCriteria oProductItemCriteria = new ProductItemSalesCriteria();
            oProductItemCriteria.mProductItem = myProductItem.mId;
            ultraGrid3.SetDataBinding(ProductItemSalesManager.GetList(oProductItemCriteria), null,true, true);
            ultraGrid3.Refresh();
        }
        private void LoadFormControlsFromProductItemCashDisbursement(ProductItem myProductItem)
        {
            ProductItemCashDisbursementCriteria oProductItemCriteria = new ProductItemCashDisbursementCriteria();
            oProductItemCriteria.mProductItem = myProductItem.mId;
            ultraGrid4.SetDataBinding(ProductItemCashDisbursementManager.GetList(oProductItemCriteria), null,true, true);
            ultraGrid4.Refresh();
        }
        private void LoadFormControlsFromProductItemCashReceipts(ProductItem myProductItem)
        {
            ProductItemCashReceiptsCriteria oProductItemCriteria = new ProductItemCashReceiptsCriteria();
            oProductItemCriteria.mProductItem = myProductItem.mId;
            ultraGrid5.SetDataBinding(ProductItemCashReceiptsManager.GetList(oProductItemCriteria), null,true, true);
            ultraGrid5.Refresh();
        }
        #endregion

        #region ICRUD
        /// <summary>
        /// Resets the edit panel to a blank new-record state: id "0", item type General, first
        /// company's currency, and empty accounting grids with nothing queued for deletion.
        /// </summary>
        private void EndEditing()
        {
            ControlUtil.ClearConent(splitContainer1.Panel2);
            ControlUtil.HidePanel(splitContainer1);
            Idlabel.Text = "0";
            ItemradioButton.Checked = true;
            _SelectedItemType = ItemradioButton.Text;
            CurrencyultraCombo.Value = CompanyNamesManager.GetList().First().mCurrencyId;
            ultraGrid2.SetDataBinding(new ProductItemPurchaseCollection(), null, true);
            ultraGrid2.Refresh();
            ultraGrid3.SetDataBinding(new ProductItemSalesCollection(), null, true);
            ultraGrid3.Refresh();
            ultraGrid4.SetDataBinding(new ProductItemCashDisbursementCollection(), null, true);
            ultraGrid4.Refresh();
            ultraGrid5.SetDataBinding(new ProductItemCashReceiptsCollection(), null, true);
            ultraGrid5.Refresh();
            deleted_ProductItemPurchaseCollection.Clear();
            deleted_ProductItemSalesCollection.Clear();
            deleted_ProductItemCashDisbursementCollection.Clear();
            deleted_ProductItemCashReceiptsCollection.Clear();
            // In edit mode the form closes here. The second set of grid rebinds below still runs
            // in this call and binds empty collections again.
            if (mEditMode) Close();

            ultraGrid2.SetDataBinding(new ProductItemPurchaseCollection(), null, true);
            ultraGrid2.Refresh();
            ultraGrid3.SetDataBinding(new ProductItemSalesCollection(), null, true);
            ultraGrid3.Refresh();
            ultraGrid4.SetDataBinding(new ProductItemCashDisbursementCollection(), null, true);
            ultraGrid4.Refresh();
            ultraGrid5.SetDataBinding(new ProductItemCashReceiptsCollection(), null, true);
            ultraGrid5.Refresh();
        }
        public void NewRecord()
        {
            // Only new records need insert rights. EndEditing sets the id to "0", which makes the
            // later save take the insert path.
            if (!allow_insert)
            {
                MessageUtil.NotAllowedInsertAccess();
                return;
            }

            EndEditing();
            ControlUtil.ExpandPanel(splitContainer1);
            // In this mode the new record is prefilled from the canvass fields. Note that
            // InventoryultraCombo gets _UnitId, the same id given to UnitultraCombo.
            if (mICRUDToServer)
            {
                NametextBox.Text = _ItemFromCanvass;
                SupplierultraCombo.Value = _SupplierId;
                UnitultraCombo.Value = _UnitId;
                InventoryultraCombo.Value = _UnitId;
                CurrencyultraCombo.Value = _CurrencyId;
                // Any one nonzero project id chooses the project type. For example, _ProjectId 0
                // with _ProjectPhaseId 5 checks the project radio and leaves ProjectultraCombo at
                // 0, so SaveRecords will later report "Project".
                if (_ProjectId > 0 || _ProjectPhaseId > 0 || _ProjectDescriptionId > 0)
                {
                    ProjectradioButton.Checked = true;
                    ProjectultraCombo.Value = _ProjectId;
                    ProjectPhaseultraCombo.Value = _ProjectPhaseId;
                    ProjectDescriptionultraCombo.Value = _ProjectDescriptionId;
                    DepartmentultraCombo.Value = _DepartmentId;
                }
                else
                {
                    DepartmentultraCombo.Value = _DepartmentId;
                    ItemradioButton.Checked = true;
                    ProjectultraCombo.Value = 0;
                    ProjectPhaseultraCombo.Value = 0;
                    ProjectDescriptionultraCombo.Value = 0;
                }
            }
        }
        public int SaveRecords()
        {
            // The update right is checked only for an existing record, which has an id above 0. A
            // record with id 0 passes this check whatever the update right is. int.Parse throws if
            // the label does not hold an integer.
            if (!allow_update && int.Parse(Idlabel.Text) > 0)
            {
                MessageUtil.NotAllowedUpdateAccess();
                return 0;
            }

            BrokenRulesCollection oBrokenRulesCollection = new BrokenRulesCollection();
            // Each checked type has its own required fields. When neither the general nor the
            // project radio is checked, as with a fixed asset, no fields are checked and the
            // product goes straight to SaveProduct.
            if (ItemradioButton.Checked)
            {
                // Convert.ToInt32 turns a null value into 0, so an empty combo counts as
                // unselected just like an explicit 0.
                if (Convert.ToInt32(CategoryultraCombo.Value) == 0)
                {
                    oBrokenRulesCollection.Add(new BrokenRule("", "      •  Category"));
                    // Every failing rule calls Focus, so the caret ends up on the last failed
                    // field in check order, not the first.
                    CategoryultraCombo.Focus();
                }
                if (Convert.ToInt32(InventoryultraCombo.Value) == 0)
                {
                    oBrokenRulesCollection.Add(new BrokenRule("", "      •  Inventory Unit"));
                    InventoryultraCombo.Focus();
                }
                // This second check catches text typed into the combo that matches no entry. The
                // match against mName is exact and case-sensitive, so "pcs" does not match a unit
                // named "PCS". Blank text or the text "0" is skipped here, because an unset value
                // is already reported by the value check above.
                string selectedCategory = CategoryultraCombo.Text?.Trim();
                if (!string.IsNullOrEmpty(selectedCategory) && selectedCategory != "0")
                {
                    bool categoryExists = ProductCategoryManager.GetList().Any(x => x.mName == selectedCategory);
                    if (!categoryExists)
                    {
                        oBrokenRulesCollection.Add(new BrokenRule("", "      •  Category does not exist."));
                        CategoryultraCombo.Focus();
                    }
                }

                string selectedInventoryUnit = InventoryultraCombo.Text?.Trim();
                if (!string.IsNullOrEmpty(selectedInventoryUnit) && selectedInventoryUnit != "0")
                {
                    // Each existence check loads the whole list from its manager on every save.
                    bool unitExists = UnitManager.GetList().Any(x => x.mName == selectedInventoryUnit);
                    if (!unitExists)
                    {
                        oBrokenRulesCollection.Add(new BrokenRule("", "      •  Inventory Unit does not exist."));
                        InventoryultraCombo.Focus();
                    }
                }
            }
            // The project checks work the same way as the general-item checks: the value checks
            // come first, then the existence checks against each list. A project item can collect
            // up to six rules.
            if (ProjectradioButton.Checked)
            {
                if (Convert.ToInt32(ProjectultraCombo.Value) == 0)
                {
                    oBrokenRulesCollection.Add(new BrokenRule("", "      •  Project"));
                    ProjectultraCombo.Focus();
                }
                if (Convert.ToInt32(ProjectPhaseultraCombo.Value) == 0)
                {
                    oBrokenRulesCollection.Add(new BrokenRule("", "      •  Project Phase"));
                    ProjectPhaseultraCombo.Focus();
                }
                if (Convert.ToInt32(ProjectDescriptionultraCombo.Value) == 0)
                {
                    oBrokenRulesCollection.Add(new BrokenRule("", "      •  Project Description"));
                    ProjectDescriptionultraCombo.Focus();
                }

                string selectedProject = ProjectultraCombo.Text?.Trim();
                if (!string.IsNullOrEmpty(selectedProject) && selectedProject != "0")
                {
                    bool projectExists = ProjectManager.GetList().Any(x => x.mName == selectedProject);
                    if (!projectExists)
                    {
                        oBrokenRulesCollection.Add(new BrokenRule("", "      •  Project does not exist."));
                        ProjectultraCombo.Focus();
                    }
                }

                string selectedProjectPhase = ProjectPhaseultraCombo.Text?.Trim();
                if (!string.IsNullOrEmpty(selectedProjectPhase) && selectedProjectPhase != "0")
                {
                    bool projectPhaseExists = ProjectPhaseManager.GetList().Any(x => x.mName == selectedProjectPhase);
                    if (!projectPhaseExists)
                    {
                        oBrokenRulesCollection.Add(new BrokenRule("", "      •  Project Phase does not exist."));
                        ProjectPhaseultraCombo.Focus();
                    }
                }

                string selectedProjectDescription = ProjectDescriptionultraCombo.Text?.Trim();
                if (!string.IsNullOrEmpty(selectedProjectDescription) && selectedProjectDescription != "0")
                {
                    bool projectDescriptionExists = ProjectDescriptionManager.GetList().Any(x => x.mName == selectedProjectDescription);
                    if (!projectDescriptionExists)
                    {
                        oBrokenRulesCollection.Add(new BrokenRule("", "      •  Project Description does not exist."));
                        ProjectDescriptionultraCombo.Focus();
                    }
                }
            }


            // All the rules found are shown together in one modal list, and a return of 0 means
            // nothing was saved. Otherwise the result comes from SaveProduct.
            if (oBrokenRulesCollection.Count > 0)
            {
           
                ValidationListForm br = new ValidationListForm
                {
                    mBrokenRules = oBrokenRulesCollection
                };
                br.ShowDialog();
                return 0;
            }
            return SaveProduct();
        }
        public void CancelTransaction()
        {
            if (MessageUtil.AskCancelEdit())
                EndEditing();
        }
        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageUtil.NotAllowedDeleteAccess();
                return;
            }

            if (!MessageUtil.AskDelete()) return;
            // The product to delete is the one whose id is in _mId, not a row passed in. The
            // current user's id is stamped on the product before the delete, and then the list is
            // reloaded.
            Vellaza.Solrenex.BusinessEntities.Product oProduct = ProductManager.GetItem(_mId);
            oProduct.mUserId = SessionUtil.mUser.mId;
            ProductManager.Delete(oProduct);
            LoadProduct();
        }
        public void PrintRecords()
        {
            // With print rights granted, this method returns without doing anything more.
            if (!allow_print)
            {
                MessageUtil.NotAllowedPrintAccess();
                return;
            }
        }
        #endregion

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // A row index of -1 is not a data row, so such clicks are ignored.
            if (e.Row.Index == -1) return;
            // Deletions still pending from the product opened before are dropped, so they cannot
            // be applied to the product about to be loaded.
            deleted_ProductItemPurchaseCollection.Clear();
            deleted_ProductItemSalesCollection.Clear();
            deleted_ProductItemCashDisbursementCollection.Clear();
            deleted_ProductItemCashReceiptsCollection.Clear();
            // The product is fetched by _mId and not by the clicked row, so _mId must already
            // point at that row's product.
            Vellaza.Solrenex.BusinessEntities.Product p = ProductManager.GetItem(_mId);
            LoadFormControlsFromProduct(p);
            ControlUtil.ExpandPanel(splitContainer1);
            CodetextBox.Focus();
        }

        /// <summary>
        /// The grid's own row removal is always cancelled. Deletion goes through DeleteRecords,
        /// which asks for confirmation, deletes by _mId and reloads the grid.
        /// </summary>
        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            if (!allow_delete)
                MessageUtil.NotAllowedDeleteAccess();
            else
                DeleteRecords();
            e.Cancel = true;
        }

        private void expandPanelControl1__ExpandPanel(object sender, EventArgs e)
        {
            // An id of "0" means a new record, which needs insert rights; any other id needs
            // update rights. Without the matching right the panel stays collapsed.
            if (Idlabel.Text == "0" && allow_insert)
                ControlUtil.ExpandPanel(splitContainer1);
            else if (Idlabel.Text != "0" && allow_update)
                ControlUtil.ExpandPanel(splitContainer1);
        }

        private void collapsePanelControl1__HidePanel(object sender, EventArgs e)
        {
            ControlUtil.HidePanel(splitContainer1);
        }

        public void Default_Load(object sender, EventArgs e)
        {
            // Loads the user's rights for this form, the Product module.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, Convert.ToInt32(Vellaza.Solrenex.BusinessEntities.Modules.Product));

            //modify the control color
            ThemeUtil.Controls(splitContainer1.Panel2);

            //set enter and leave color for TextBox
            ControlUtil.TextBoxEnterLeaveEventHandler(splitContainer1.Panel2);
            // The two pickers default to the first and last day of the current month. Adding one
            // month to the 1st and then going back one day gives the month's last day, for example
            // the 30th in a 30-day month.
            DateTime datefrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateTime dateTo = (datefrom.AddMonths(1)).AddDays(-1);
            dateTimePicker1.Value = datefrom;
            dateTimePicker2.Value = dateTo;
            LoadProduct();

            // Outside edit mode the panel is reset, the list is loaded a second time and every
            // combo is filled. In edit mode the combos are not refreshed here.
            if (!mEditMode)
            {
                EndEditing();
                LoadProduct();
                RefreshAllSelection();
                
            }
            // This mode grants insert rights whatever the user's stored rights are, then opens a
            // prefilled new record at once.
            if (mICRUDToServer)
            {
                
                allow_insert = true;
                NewRecord();
            }
            
        }
        /// <summary>
        /// Refills every lookup combo from its source list. One unit list feeds three combos: unit,
        /// inventory unit and conversion unit. Each transaction book combo gets the list for the
        /// code passed with it.
        /// </summary>
        public void RefreshAllSelection()
        {
            UltraComboUtil.InventoryCategory(InventoryCategoryultraCombo);
            UltraComboUtil.ProductCategory(CategoryultraCombo);
            UltraComboUtil.Unit(UnitultraCombo);
            UltraComboUtil.Unit(InventoryultraCombo);
            UltraComboUtil.Unit(ConversionultraCombo);
            UltraComboUtil.Currency(CurrencyultraCombo);
            UltraComboUtil.ProductTracking(TrackingultraCombo);
            UltraComboUtil.ProductLocation(LocationultraCombo);
            UltraComboUtil.Operator(OperatorultraCombo);
            UltraComboUtil.Department(DepartmentultraCombo);
            UltraComboUtil.Supplier(SupplierultraCombo);
            UltraComboUtil.Project(ProjectultraCombo);
            UltraComboUtil.ProjectPhase(ProjectPhaseultraCombo);
            UltraComboUtil.ProjectDescription(ProjectDescriptionultraCombo);
            Vellaza.Pelnonix.Utilities.UltraComboUtil.AtcCode(AtcCodeultraCombo);
            Vellaza.Pelnonix.Utilities.UltraComboUtil.TransactionBook(PurchasesTransactionBookultraCombo, "AP");
            Vellaza.Pelnonix.Utilities.UltraComboUtil.TransactionBook(SalesTransactionBookultraCombo, "AR");
            Vellaza.Pelnonix.Utilities.UltraComboUtil.TransactionBook(CashDisbursementTransactionBookultraCombo, "PV");
            Vellaza.Pelnonix.Utilities.UltraComboUtil.TransactionBook(CashReceiptsTransactionBookultraCombo, "CRV");
        }
            
        
        private void GroupingultraCombo_ValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Loads each product in full, stamps the current user's full name on it and saves it
        /// again. That is one fetch and one save for each product, and the grid is reloaded once at
        /// the end. An empty product list stops with a message and saves nothing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //To create new record in Account setting table - Per product
               var productCollection = ProductManager.GetList();
            if (productCollection.Count == 0)
            {
                MessageUtil.Message("No record found");
                return;
            }
            foreach (var item in productCollection)
            {
                var oProduct = ProductManager.GetItem(item.mId);
                oProduct.mUserFullName = SessionUtil.mUser.mUserFullName;
                ProductManager.Save(oProduct);
            }
            LoadProduct();
            MessageUtil.Message(@"Product sync in Product Acctg. Settings");
        }

        private void CategoryultraCombo_ValueChanged_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each time the form is activated, the shared row count is refreshed from the product
        /// grid.
        /// </summary>
        private void Default_Activated(object sender, EventArgs e)
        {
            UpdateRowCount(ultraGrid1.Rows.Count);
        }
        public void UpdateRowCount(int rowCount)
        {
            // The count is stored as formatted text in a session-wide value, for example 1234
            // becomes "1,234" under en-US.
            Vellaza.Pelnonix.Utilities.SessionUtil.mDatarowsCount = rowCount.ToString("N0");
        }

        private void AprrovedpictureBox_Click(object sender, EventArgs e)
        {
            // Approving and disapproving both depend on the approve right.
            if (!allow_approved)
            {
                MessageUtil.Message("Not allowed to approved this transaction");
                return;
            }

            if (!string.IsNullOrEmpty(ApprovedBytextBox.Text))
            {
                MessageUtil.Message($"This transaction is already approved by: {ApprovedBytextBox.Text}");
                return;
            }

            // clickedTextBox records which action opened the dialog, so the shared
            // Credentials_FormClosing handler knows which fields to fill. A new dialog is created
            // and subscribed to on every click.
            clickedTextBox = ApprovedBytextBox;
            LoginCredentials oLoginCredentials = new LoginCredentials();
            oLoginCredentials.FormClosing += Credentials_FormClosing;
            oLoginCredentials.ShowDialog();
        }

        private void DisapprovedpictureBox_Click(object sender, EventArgs e)
        {
            if (!allow_approved)
            {
                MessageUtil.Message("Not allowed to approved this transaction");
                return;
            }

            // Disapproving is allowed only after an approval is already recorded.
            if (string.IsNullOrEmpty(ApprovedBytextBox.Text))
            {
                MessageUtil.Message("This product is not already approved.");
                return;
            }
            clickedTextBox = DisapprovedByNametextBox;
            LoginCredentials oLoginCredentials = new LoginCredentials();
            oLoginCredentials.FormClosing += Credentials_FormClosing;
            oLoginCredentials.ShowDialog();
        }

        /// <summary>
        /// Runs however the login dialog closes. A login that is not confirmed, such as a cancel,
        /// leaves the approver fields as they were.
        /// </summary>
        private void Credentials_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The sender is cast straight to LoginCredentials, so this handler must only be
            // attached to that dialog.
            LoginCredentials loginCredentials = (LoginCredentials)sender;
            if (!loginCredentials.m_Confirm) return;

            // Approval and disapproval exclude each other: recording one clears the name of the
            // other and sets its id label to "0".
            if (clickedTextBox == ApprovedBytextBox)
            {
                ApprovedBytextBox.Text = loginCredentials.mUserName;
                ApprovedByIdlabel.Text = loginCredentials.mUserId.ToString();

                // Clear disapproved values when approving
                DisapprovedByNametextBox.Text = string.Empty;
                DisapprovedByIdlabel.Text = "0";
            }
            else if (clickedTextBox == DisapprovedByNametextBox)
            {
                DisapprovedByNametextBox.Text = loginCredentials.mUserName;
                DisapprovedByIdlabel.Text = loginCredentials.mUserId.ToString();

                // Clear approved values when disapproving
                ApprovedBytextBox.Text = string.Empty;
                ApprovedByIdlabel.Text = "0";

                ////Clear or reset checkbox
                PostcheckBox.Checked = false;
                PostcheckBox.Enabled = false;
            }
        }

        private void ReorderLeveltextBox_TextChanged(object sender, EventArgs e)
        {
            double reorderLevel;
            // The percentage field is a quarter of the reorder level, for example "200" gives 50
            // and shows "50.00". Text that does not parse as a double leaves the percentage field
            // unchanged.
            if (double.TryParse(ReorderLeveltextBox.Text, out reorderLevel))
            {
                double percentageValue = 0;
                double percentage = 0.25; // 25%

                percentageValue = reorderLevel * percentage;
                PercentagetextBox.Text = $"{percentageValue.ToString("N2")}";
            }

         
        }

        private void ApprovedBytextBox_TextChanged(object sender, EventArgs e)
        {
            // Posting is possible only while an approver name is shown, whether that name came
            // from loading a product or from an approval.
            if (string.IsNullOrEmpty(ApprovedBytextBox.Text))
                PostcheckBox.Enabled = false;
            else
                PostcheckBox.Enabled = true;
        }

        private void UnitultraCombo_ValueChanged(object sender, EventArgs e)
        {
            // The units are compared by their displayed text. When they differ, for example unit
            // "Box" and inventory unit "Pcs", conversion is switched on and its unit is set to
            // "Pcs". When they match, every conversion field is cleared. This runs only when the
            // unit changes, not when the inventory unit changes.
            if (UnitultraCombo.Text != InventoryultraCombo.Text)
            {
                ConversioncheckBox.Checked = true;
                ConversionultraCombo.Text = InventoryultraCombo.Text;
                conversiongroupBox.Enabled = true;
            }
            else
            {
                ConversionultraCombo.Value = null;
                ConversioncheckBox.Checked = false;
                conversiongroupBox.Enabled = false;
                ConversionValuetextBox.Text = null;
                OperatorultraCombo.Value = null;
            }
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            // An approver id other than 0 blocks the reset, so an approved item's fields cannot be
            // cleared from the panel. int.Parse throws if the label does not hold an integer.
            if(int.Parse(ApprovedByIdlabel.Text) == 0)
                ControlUtil.ClearConent(splitContainer1.Panel2);
            else
                MessageUtil.Message("You can't reset the fields, this item is already approved.");
        }
    }
}
