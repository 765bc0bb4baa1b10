/*
 * Product editing form logic for loading a record into the editor, filling the cash disbursement
 * and cash receipts grids from a transaction book's detail lines, deleting grid lines through a
 * button cell, and opening lookup maintenance forms as modal dialogs from the combos. Grid lines
 * that are replaced or deleted are kept in the deleted_ collections on the form. The
 * mLoaded...BookId fields track which book each grid was last filled from, so leaving a combo only
 * rebuilds its grid when the choice changes. Each lookup dialog gets a FormClosing handler before
 * ShowDialog, and that handler reads the new record's id back into the matching combo.
 * mICRUDToServer marks a form that was opened this way, and such a form closes itself after a save
 * or cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Utilities;
using Infragistics.Win.UltraWinEditors;
using MC = Vellaza.Solrenex.Controls.MessagePopup;
using MU = Vellaza.Solrenex.Utilities.MessageUtil;
using Vellaza.Pelnonix.BusinessEntities;
using Utilities = Vellaza.Solrenex.Utilities;
using Generic = System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using BusinessEntities = Vellaza.Solrenex.BusinessEntities;
using Bll = Vellaza.Solrenex.Bll;
using Criteria = Vellaza.Solrenex.BusinessEntities.ProductCriteria;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Controls;
using Vellaza.Pelnonix.Utilities;
using Utility = Vellaza.Pelnonix.Utilities.Constants;
using UltraGrid_Renderer;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Maintenance;
using Vellaza.Solrenex.Supplier;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using UltraComboUtil = Vellaza.Solrenex.Utilities.UltraComboUtil;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Vellaza.Solrenex.Product
{
	public partial class Default : Form, ICRUD, Vellaza.Solrenex.Utilities.IComboSelection,IRowCountUpdater
	{
		/// <summary>
		/// Loads the product with ref_id through the business layer and fills the controls before
		/// expanding the split panel and focusing the code box, so the first field is ready for
		/// editing.
		/// </summary>
		public void EditModeRecord(int ref_id)
		{
			BusinessEntities.Product _product = Bll.ProductManager.GetItem(ref_id);

			LoadFormControlsFromProduct(_product);

			ControlUtil.ExpandPanel(splitContainer1);
			this.CodetextBox.Focus();
		}

		// Book ids whose lines are currently shown in the purchases, sales, disbursement and
		// receipts grids.
		private object mLoadedPurchasesBookId;
		private object mLoadedSalesBookId;
		private object mLoadedCashDisbursementBookId;
		private object mLoadedCashReceiptsBookId;

		/// <summary>
		/// Rebuilds the cash disbursement grid from the selected transaction book's detail lines
		/// when focus leaves the combo. For example, if the grid holds 4 lines from book 3 and the
		/// user picks book 5, those 4 lines go into the deleted collection, the grid is emptied,
		/// and book 5's details are copied in as new lines.
		/// </summary>
		private void CashDisbursementTransactionBookultraCombo_Leave(object sender, EventArgs e)
		{
			// With no book selected the grid keeps its current lines.
			if (this.CashDisbursementTransactionBookultraCombo.Value == null) return;
			// Leaving the combo without changing the book keeps any lines the user edited. This
			// check applies only when the grid has rows, so an empty grid is reloaded even for the
			// same book.
			if (this.ultraGrid4.Rows.Count > 0 && object.Equals(this.CashDisbursementTransactionBookultraCombo.Value, this.mLoadedCashDisbursementBookId)) return;
			// The id is recorded before the details are fetched. If the book has no details, the
			// grid stays empty, and the row-count test above lets a later leave on the same book
			// try again.
			this.mLoadedCashDisbursementBookId = this.CashDisbursementTransactionBookultraCombo.Value;
			if (this.ultraGrid4.Rows.Count > 0)
			{
				// Every line bound to the grid is queued for deletion before the grid is replaced,
				// so a save can remove the lines of the previous book.
				foreach (ProductItemCashDisbursement line in (ProductItemCashDisbursementCollection)this.ultraGrid4.DataSource)
					this.deleted_ProductItemCashDisbursementCollection.Add(line);

				this.ultraGrid4.SetDataBinding(new ProductItemCashDisbursementCollection(), null, true, true);
				this.ultraGrid4.Refresh();
			}

			TransactionBookDetailsCriteria _criteria = new TransactionBookDetailsCriteria();
			// The combo value must be a boxed int here. Any other type makes this cast throw.
			_criteria.mTransactionBookId = (int)this.CashDisbursementTransactionBookultraCombo.Value;
			TransactionBookDetailsCollection _bookDetails = Vellaza.Pelnonix.Bll.TransactionBookDetailsManager.GetList(_criteria);
			// When the book has no detail lines the method stops here. If the old lines were
			// cleared above, the grid is left bound to an empty collection.
			if (_bookDetails.Count == 0) return;
			ProductItemCashDisbursementCollection _lines = new ProductItemCashDisbursementCollection();
			foreach (TransactionBookDetails detail in _bookDetails)
			{
				ProductItemCashDisbursement _line = new ProductItemCashDisbursement();
				// mId 0 marks a line that has no stored record yet. The delete handlers test this
				// same value when deciding whether to queue a removed line.
				_line.mId = 0;
				_line.mProductItem = 0;
				// The accounting fields of each book detail are copied as they are, so the new
				// lines mirror the book's template in its returned order.
				_line.mNormalBalance = detail.mNormalBalance;
				_line.mRemarks = detail.mRemarks;
				_line.mIsPayable = detail.mIsPayable;
				_line.mNetPurchasesSales = detail.mNetPurchasesSales;
				_line.mVat = detail.mVat;
				_line.mDiscount = detail.mDiscount;
				_line.mNoSequence = detail.mNoSequence;
				_line.mFormulaString = detail.mFormulaString;
				_line.mChartOfAccountId = detail.mChartOfAccountId;
				_line.mChartOfAccountIdCode = detail.mChartOfAccountIdCode;
				_line.mChartOfAccountIdName = detail.mChartOfAccountIdName;
				_lines.Add(_line);
			}

			// Binding the new collection replaces what the grid showed. Refresh then repaints it
			// at once.
			this.ultraGrid4.SetDataBinding(_lines, null, true, true);
			this.ultraGrid4.Refresh();
		}

		/// <summary>
		/// Does the same as the disbursement handler, but for the cash receipts grid (ultraGrid5).
		/// It uses its own loaded-book field and deleted collection, so the two grids are tracked
		/// separately.
		/// </summary>
		private void CashReceiptsTransactionBookultraCombo_Leave(object sender, EventArgs e)
		{
			if (this.CashReceiptsTransactionBookultraCombo.Value == null) return;
			// Leaving without changing the book keeps the lines the user already edited, unless
			// the grid is empty.
			if (this.ultraGrid5.Rows.Count > 0 && object.Equals(this.CashReceiptsTransactionBookultraCombo.Value, this.mLoadedCashReceiptsBookId)) return;
			this.mLoadedCashReceiptsBookId = this.CashReceiptsTransactionBookultraCombo.Value;
			if (this.ultraGrid5.Rows.Count > 0)
			{
				// The replaced lines are queued so a later save can remove them.
				foreach (ProductItemCashReceipts line in (ProductItemCashReceiptsCollection)this.ultraGrid5.DataSource)
					this.deleted_ProductItemCashReceiptsCollection.Add(line);

				this.ultraGrid5.SetDataBinding(new ProductItemCashReceiptsCollection(), null, true, true);
				this.ultraGrid5.Refresh();
			}

			TransactionBookDetailsCriteria _criteria = new TransactionBookDetailsCriteria();
			_criteria.mTransactionBookId = (int)this.CashReceiptsTransactionBookultraCombo.Value;
			TransactionBookDetailsCollection _bookDetails = Vellaza.Pelnonix.Bll.TransactionBookDetailsManager.GetList(_criteria);
			// When the book has no details the grid is left empty, or unchanged if it held no
			// rows.
			if (_bookDetails.Count == 0) return;
			ProductItemCashReceiptsCollection _lines = new ProductItemCashReceiptsCollection();
			foreach (TransactionBookDetails detail in _bookDetails)
			{
				ProductItemCashReceipts _line = new ProductItemCashReceipts();
				// New lines start with mId 0, which the receipts delete handler reads as unsaved.
				_line.mId = 0;
				_line.mProductItem = 0;
				_line.mNormalBalance = detail.mNormalBalance;
				_line.mRemarks = detail.mRemarks;
				_line.mIsPayable = detail.mIsPayable;
				_line.mNetPurchasesSales = detail.mNetPurchasesSales;
				_line.mVat = detail.mVat;
				_line.mDiscount = detail.mDiscount;
				_line.mNoSequence = detail.mNoSequence;
				_line.mFormulaString = detail.mFormulaString;
				_line.mChartOfAccountId = detail.mChartOfAccountId;
				_line.mChartOfAccountIdCode = detail.mChartOfAccountIdCode;
				_line.mChartOfAccountIdName = detail.mChartOfAccountIdName;
				_lines.Add(_line);
			}

			this.ultraGrid5.SetDataBinding(_lines, null, true, true);
			this.ultraGrid5.Refresh();
		}

		/// <summary>
		/// Turns the mDeleteButton cell of each purchases row into an editable button, which lets
		/// ultraGrid2_ClickCellButton run. The Exists check skips rows whose band has no such
		/// column, because indexing a missing key would throw.
		/// </summary>
		private void ultraGrid2_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			if (e.Row.Cells.Exists("mDeleteButton"))
			{
				e.Row.Cells["mDeleteButton"].Activation = Activation.AllowEdit;
				e.Row.Cells["mDeleteButton"].Style = ColumnStyle.Button;
			}
		}

		/// <summary>
		/// After the user confirms, the active row's purchase line is removed from the bound
		/// collection and the grid is rebound so the row disappears. The line is queued for
		/// deletion only if it has a stored record. A line with mId 0 was never saved, so it is
		/// just dropped.
		/// </summary>
		private void ultraGrid2_ClickCellButton(object sender, CellEventArgs e)
		{
			if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
			{
				ProductItemPurchaseCollection _lines = (ProductItemPurchaseCollection)ultraGrid2.DataSource;
				// The active row is taken as the row whose button was clicked.
				ProductItemPurchase _line = (ProductItemPurchase)ultraGrid2.ActiveRow.ListObject;
				_lines.Remove(_line);
				ultraGrid2.SetDataBinding(_lines, null, true);
				ultraGrid2.Refresh();
				// The return comes after the rebind, so an unsaved line leaves the grid but never
				// enters the deleted collection.
				if (_line.mId == 0) return;
				deleted_ProductItemPurchaseCollection.Add(_line);
			}
		}

		/// <summary>
		/// Does the same as the purchases delete for the sales grid. Only lines with a nonzero mId
		/// are added to deleted_ProductItemSalesCollection.
		/// </summary>
		private void ultraGrid3_ClickCellButton(object sender, CellEventArgs e)
		{
			if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
			{
				ProductItemSalesCollection _lines = (ProductItemSalesCollection)ultraGrid3.DataSource;
				ProductItemSales _line = (ProductItemSales)ultraGrid3.ActiveRow.ListObject;
				_lines.Remove(_line);
				ultraGrid3.SetDataBinding(_lines, null, true);
				ultraGrid3.Refresh();
				if (_line.mId == 0) return;
				deleted_ProductItemSalesCollection.Add(_line);
			}
		}

		/// <summary>
		/// Deletes a cash disbursement line after confirmation. Saved lines (nonzero mId) are
		/// queued so the next save can remove their records.
		/// </summary>
		private void ultraGrid4_ClickCellButton(object sender, CellEventArgs e)
		{
			if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
			{
				ProductItemCashDisbursementCollection _lines = (ProductItemCashDisbursementCollection)ultraGrid4.DataSource;
				ProductItemCashDisbursement _line = (ProductItemCashDisbursement)ultraGrid4.ActiveRow.ListObject;
				_lines.Remove(_line);
				ultraGrid4.SetDataBinding(_lines, null, true);
				ultraGrid4.Refresh();
				if (_line.mId == 0) return;
				deleted_ProductItemCashDisbursementCollection.Add(_line);
			}
		}

		/// <summary>
		/// Deletes a cash receipts line after confirmation. Saved lines are queued in
		/// deleted_ProductItemCashReceiptsCollection, and unsaved lines are discarded.
		/// </summary>
		private void ultraGrid5_ClickCellButton(object sender, CellEventArgs e)
		{
			if (MessageUtil.MessageQuestion("Are you sure you want to delete this record?"))
			{
				ProductItemCashReceiptsCollection _lines = (ProductItemCashReceiptsCollection)ultraGrid5.DataSource;
				ProductItemCashReceipts _line = (ProductItemCashReceipts)ultraGrid5.ActiveRow.ListObject;
				_lines.Remove(_line);
				ultraGrid5.SetDataBinding(_lines, null, true);
				ultraGrid5.Refresh();
				if (_line.mId == 0) return;
				deleted_ProductItemCashReceiptsCollection.Add(_line);
			}
		}

		/// <summary>
		/// Cancels the current edit. When the form was opened as a lookup dialog (mICRUDToServer),
		/// it also closes, which returns control to the form that opened it.
		/// </summary>
		private void icrudButton1__CancelTransaction(object sender, EventArgs e)
		{
			CancelTransaction();
			if (mICRUDToServer) Close();
		}

		/// <summary>
		/// Saves the records and, in dialog mode, stores the id that SaveRecords returned in
		/// mProductId before closing. Outside dialog mode the returned value is not kept.
		/// </summary>
		private void icrudButton1__SaveRecord(object sender, EventArgs e)
		{

			int _saveproduct = SaveRecords();
			if (mICRUDToServer)
			{
				// mProductId is set before Close, so a FormClosing handler on the calling form can
				// already read it.
				mProductId = _saveproduct;
				Close();
			}
		}

		/// <summary>
		/// Opens the product category maintenance form as a modal tool window, prefilled with the
		/// text typed in the combo. Nothing opens while the combo is read-only.
		/// </summary>
		private void CategoryultraCombo_EditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			if (this.CategoryultraCombo.ReadOnly == true) return;
			ProductCategory.Default _fProductCategory = new ProductCategory.Default();
			// Default_Load is called directly, with this handler's sender and arguments, before
			// the dialog is shown.
			_fProductCategory.Default_Load(sender, e);
			_fProductCategory.MaximizeBox = false;
			_fProductCategory.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			// Hiding the expand and collapse panel controls and setting mICRUDToServer puts the
			// child form in dialog mode, where a save or cancel closes it.
			_fProductCategory.expandPanelControl1.Visible = false;
			_fProductCategory.collapsePanelControl1.Visible = false;
			_fProductCategory.mICRUDToServer = true;
			_fProductCategory.category_name = this.CategoryultraCombo.Text;
			// The closing handler is attached before ShowDialog so it runs as the dialog closes
			// and can pick up the new category id.
			_fProductCategory.FormClosing += new FormClosingEventHandler(ProductCategory_FormClosing);
			_fProductCategory.ShowDialog();
		}

		/// <summary>
		/// Opens project maintenance as a modal dialog seeded with the typed project text. It is
		/// skipped when the combo is read-only.
		/// </summary>
		private void ProjectultraCombo_EditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			if (this.ProjectultraCombo.ReadOnly == true) return;
			Maintenance.ProjectMaintenance.Project.Default _fProject = new Maintenance.ProjectMaintenance.Project.Default();
			_fProject.Default_Load(sender, e);
			_fProject.MaximizeBox = false;
			_fProject.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			_fProject.expandPanelControl1.Visible = false;
			_fProject.collapsePanelControl1.Visible = false;
			_fProject.mICRUDToServer = true;
			_fProject.project_name = this.ProjectultraCombo.Text;
			// Project_FormClosing selects the saved project and moves focus on to the phase combo.
			_fProject.FormClosing += new FormClosingEventHandler(Project_FormClosing);
			_fProject.ShowDialog();
		}

		/// <summary>
		/// Opens project phase maintenance as a modal dialog seeded with the combo text. It is
		/// skipped when the combo is read-only.
		/// </summary>
		private void ProjectPhaseultraCombo_EditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			if (this.ProjectPhaseultraCombo.ReadOnly == true) return;
			Maintenance.ProjectMaintenance.ProjectPhase.Default _fProjectPhase = new Maintenance.ProjectMaintenance.ProjectPhase.Default();
			_fProjectPhase.Default_Load(sender, e);
			_fProjectPhase.MaximizeBox = false;
			_fProjectPhase.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			_fProjectPhase.expandPanelControl1.Visible = false;
			_fProjectPhase.collapsePanelControl1.Visible = false;
			_fProjectPhase.mICRUDToServer = true;
			_fProjectPhase.project_phase_name = this.ProjectPhaseultraCombo.Text;
			_fProjectPhase.FormClosing += new FormClosingEventHandler(ProjectPhase_FormClosing);
			_fProjectPhase.ShowDialog();
		}

		/// <summary>
		/// Opens project description maintenance as a modal dialog seeded with the combo text. It
		/// is skipped when the combo is read-only.
		/// </summary>
		private void ProjectDescriptionultraCombo_EditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			if (this.ProjectDescriptionultraCombo.ReadOnly == true) return;
			Maintenance.ProjectMaintenance.ProjectDescription.Default _fProjectDescription = new Maintenance.ProjectMaintenance.ProjectDescription.Default();
			_fProjectDescription.Default_Load(sender, e);
			_fProjectDescription.MaximizeBox = false;
			_fProjectDescription.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			_fProjectDescription.expandPanelControl1.Visible = false;
			_fProjectDescription.collapsePanelControl1.Visible = false;
			_fProjectDescription.mICRUDToServer = true;
			_fProjectDescription.project_description_name = this.ProjectDescriptionultraCombo.Text;
			_fProjectDescription.FormClosing += new FormClosingEventHandler(ProjectDescription_FormClosing);
			_fProjectDescription.ShowDialog();
		}

		/// <summary>
		/// Opens inventory category maintenance as a modal dialog seeded with the combo text. This
		/// handler has no read-only check, so it opens whenever the button is clicked.
		/// </summary>
		private void InventoryCategoryultraCombo_EditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			InventoryCategory.Default _fInventoryCategory = new InventoryCategory.Default();
			_fInventoryCategory.Default_Load(sender, e);
			_fInventoryCategory.MaximizeBox = false;
			_fInventoryCategory.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			_fInventoryCategory.expandPanelControl1.Visible = false;
			_fInventoryCategory.collapsePanelControl1.Visible = false;
			_fInventoryCategory.mICRUDToServer = true;
			_fInventoryCategory.category_name = this.InventoryCategoryultraCombo.Text;
			_fInventoryCategory.FormClosing += new FormClosingEventHandler(InventoryCategory_FormClosing);
			_fInventoryCategory.ShowDialog();
		}

		/// <summary>
		/// Opens product location maintenance as a modal dialog seeded with the combo text, with no
		/// read-only check.
		/// </summary>
		private void LocationultraCombo_EditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			ProductLocation.Default _fProductLocation = new ProductLocation.Default();
			_fProductLocation.Default_Load(sender, e);
			_fProductLocation.MaximizeBox = false;
			_fProductLocation.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			_fProductLocation.expandPanelControl1.Visible = false;
			_fProductLocation.collapsePanelControl1.Visible = false;
			_fProductLocation.mICRUDToServer = true;
			_fProductLocation.location_name = this.LocationultraCombo.Text;
			_fProductLocation.FormClosing += new FormClosingEventHandler(ProductLocation_FormClosing);
			_fProductLocation.ShowDialog();
		}

		/// <summary>
		/// Opens department maintenance as a modal dialog seeded with the combo text, with no
		/// read-only check.
		/// </summary>
		private void DepartmentultraCombo_EditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			Maintenance.Department.Default _fDepartment = new Maintenance.Department.Default();
			_fDepartment.Default_Load(sender, e);
			_fDepartment.MaximizeBox = false;
			_fDepartment.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			_fDepartment.expandPanelControl1.Visible = false;
			_fDepartment.collapsePanelControl1.Visible = false;
			_fDepartment.mICRUDToServer = true;
			_fDepartment.department_name = this.DepartmentultraCombo.Text;
			_fDepartment.FormClosing += new FormClosingEventHandler(Department_FormClosing);
			_fDepartment.ShowDialog();
		}

		/// <summary>
		/// Opens supplier maintenance as a modal dialog seeded with the combo text, with no
		/// read-only check.
		/// </summary>
		private void SupplierultraCombo_EditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			Supplier.Default _fSupplier = new Supplier.Default();
			_fSupplier.Default_Load(sender, e);
			_fSupplier.MaximizeBox = false;
			_fSupplier.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			_fSupplier.expandPanelControl1.Visible = false;
			_fSupplier.collapsePanelControl1.Visible = false;
			_fSupplier.mICRUDToServer = true;
			_fSupplier.supplier_name = this.SupplierultraCombo.Text;
			_fSupplier.FormClosing += new FormClosingEventHandler(Supplier_FormClosing);
			_fSupplier.ShowDialog();
		}

		/// <summary>
		/// On Enter, a 0 from ControlUtil.UltraComboReturnValue is treated as text that matches no
		/// category. The user can then register it through the same dialog the editor button opens.
		/// Declining resets the combo to value 0 with empty text, so the unmatched text is not
		/// kept.
		/// </summary>
		private void CategoryultraCombo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Only a 0 result leads to the prompt. Any other value leaves the combo as it is.
				if (ControlUtil.UltraComboReturnValue(CategoryultraCombo) == 0)
				{
					if (MessageUtil.MessageQuestion("The item category you entered is not on the list. Would you like to register this new item category?"))
					{
						ProductCategory.Default _fProductCategory = new ProductCategory.Default();
						_fProductCategory.Default_Load(sender, e);
						_fProductCategory.MaximizeBox = false;
						_fProductCategory.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
						_fProductCategory.expandPanelControl1.Visible = false;
						_fProductCategory.collapsePanelControl1.Visible = false;
						_fProductCategory.mICRUDToServer = true;
						_fProductCategory.category_name = this.CategoryultraCombo.Text;
						_fProductCategory.FormClosing += new FormClosingEventHandler(ProductCategory_FormClosing);
						_fProductCategory.ShowDialog();
					}
					else
					{
						this.CategoryultraCombo.Value = 0;
						this.CategoryultraCombo.Text = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Handles Enter in the project combo the same way: unmatched text (return value 0) offers
		/// to register a new project, and declining clears the combo.
		/// </summary>
		private void ProjectultraCombo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				if (ControlUtil.UltraComboReturnValue(this.ProjectultraCombo) == 0)
				{
					if (MessageUtil.MessageQuestion("The project you entered is not on the list. Would you like to register this new project?"))
					{
						Maintenance.ProjectMaintenance.Project.Default _fProject = new Maintenance.ProjectMaintenance.Project.Default();
						_fProject.Default_Load(sender, e);
						_fProject.MaximizeBox = false;
						_fProject.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
						_fProject.expandPanelControl1.Visible = false;
						_fProject.collapsePanelControl1.Visible = false;
						_fProject.mICRUDToServer = true;
						_fProject.project_name = this.ProjectultraCombo.Text;
						_fProject.FormClosing += new FormClosingEventHandler(Project_FormClosing);
						_fProject.ShowDialog();
					}
					else
					{
						this.ProjectultraCombo.Value = 0;
						this.ProjectultraCombo.Text = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Handles Enter in the project phase combo: a 0 return value offers to register the typed
		/// phase, and declining resets the combo to 0 with empty text.
		/// </summary>
		private void ProjectPhaseultraCombo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				if (ControlUtil.UltraComboReturnValue(ProjectPhaseultraCombo) == 0)
				{
					if (MessageUtil.MessageQuestion("The project phase you entered is not on the list. Would you like to register this new project phase?"))
					{
						Maintenance.ProjectMaintenance.ProjectPhase.Default _fProjectPhase = new Maintenance.ProjectMaintenance.ProjectPhase.Default();
						_fProjectPhase.Default_Load(sender, e);
						_fProjectPhase.MaximizeBox = false;
						_fProjectPhase.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
						_fProjectPhase.expandPanelControl1.Visible = false;
						_fProjectPhase.collapsePanelControl1.Visible = false;
						_fProjectPhase.mICRUDToServer = true;
						_fProjectPhase.project_phase_name = this.ProjectPhaseultraCombo.Text;
						_fProjectPhase.FormClosing += new FormClosingEventHandler(ProjectPhase_FormClosing);
						_fProjectPhase.ShowDialog();
					}
					else
					{
						this.ProjectPhaseultraCombo.Value = 0;
						this.ProjectPhaseultraCombo.Text = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Handles Enter in the project description combo: a 0 return value offers to register the
		/// typed description, and declining clears the combo.
		/// </summary>
		private void ProjectDescriptionultraCombo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				if (ControlUtil.UltraComboReturnValue(ProjectDescriptionultraCombo) == 0)
				{
					if (MessageUtil.MessageQuestion("The project description you entered is not on the list. Would you like to register this new project description?"))
					{
						Maintenance.ProjectMaintenance.ProjectDescription.Default _fProjectDescription = new Maintenance.ProjectMaintenance.ProjectDescription.Default();
						_fProjectDescription.Default_Load(sender, e);
						_fProjectDescription.MaximizeBox = false;
						_fProjectDescription.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
						_fProjectDescription.expandPanelControl1.Visible = false;
						_fProjectDescription.collapsePanelControl1.Visible = false;
						_fProjectDescription.mICRUDToServer = true;
						_fProjectDescription.project_description_name = this.ProjectDescriptionultraCombo.Text;
						_fProjectDescription.FormClosing += new FormClosingEventHandler(ProjectDescription_FormClosing);
						_fProjectDescription.ShowDialog();
					}
					else
					{
						this.ProjectDescriptionultraCombo.Value = 0;
						this.ProjectDescriptionultraCombo.Text = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Runs as the category dialog closes. A nonzero mProductCategoryId means a category is
		/// available to select. The combo's list is reloaded first so the new id is among its rows,
		/// and only then is it selected. If the id is 0 the combo is left untouched.
		/// </summary>
		private void ProductCategory_FormClosing(object sender, FormClosingEventArgs e)
		{
			ProductCategory.Default _fProductCategory = (ProductCategory.Default)sender;
			if (_fProductCategory.mProductCategoryId != 0)
			{
				UltraComboUtil.ProductCategory(this.CategoryultraCombo);
				this.CategoryultraCombo.Value = _fProductCategory.mProductCategoryId;
				this.CodetextBox.Focus();
			}
		}

		/// <summary>
		/// After a project is saved in the dialog, reloads the project list, selects the new id and
		/// moves focus to the phase combo. A zero id leaves the combo unchanged.
		/// </summary>
		private void Project_FormClosing(object sender, FormClosingEventArgs e)
		{
			Maintenance.ProjectMaintenance.Project.Default _fProject = (Maintenance.ProjectMaintenance.Project.Default)sender;
			if (_fProject.mProjectId != 0)
			{
				UltraComboUtil.Project(this.ProjectultraCombo);
				this.ProjectultraCombo.Value = _fProject.mProjectId;
				this.ProjectPhaseultraCombo.Focus();
			}
		}

		/// <summary>
		/// After a phase is saved, reloads the phase list, selects the new id and moves focus on to
		/// the description combo. Nothing changes when the dialog returns id 0.
		/// </summary>
		private void ProjectPhase_FormClosing(object sender, FormClosingEventArgs e)
		{
			Maintenance.ProjectMaintenance.ProjectPhase.Default _fProjectPhase = (Maintenance.ProjectMaintenance.ProjectPhase.Default)sender;
			if (_fProjectPhase.mProjectPhaseId != 0)
			{
				UltraComboUtil.ProjectPhase(this.ProjectPhaseultraCombo);
				this.ProjectPhaseultraCombo.Value = _fProjectPhase.mProjectPhaseId;
				this.ProjectDescriptionultraCombo.Focus();
			}
		}
	}
}
