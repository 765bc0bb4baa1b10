/*
 * Event handlers for the open payables search form. Leaving the supplier or search-book combo
 * reloads ultraGrid1 with that supplier's open payables. Ticking mSelect on a payable row fills
 * ultraGrid2 with detail lines computed from the chosen book, the payable's amount and the bank,
 * and ComputeTotal then refreshes the debit, credit and difference labels from ultraGrid2. The
 * currency and ATC combos fill the rate text boxes.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Controls;
using Vellaza.Pelnonix.ChartOfAccount;
using Infragistics.Win.UltraWinGrid;

namespace Vellaza.Pelnonix.AccountsPayable
{
    public partial class SearchListOpen : Form
    {
        #region event

        private void SupplierultraCombo_Leave(object sender, EventArgs e)
        {
            if (SupplierultraCombo.Value == null) return;
            // A missing search book becomes 0, which is passed to GetListOpen as the book id.
            int tmpTransactionBookId = SearchTransactionBookultraCombo.Value == null ? 0 : (int)SearchTransactionBookultraCombo.Value;
            // The supplier id is looked up as a payee and its mId is used for the query; the
            // search-book handler passes the combo value directly instead.
            PayeeInformation payee = PayeeInformationManager.GetItem((int)SupplierultraCombo.Value);
            ultraGrid1.SetDataBinding(AccountsPayableManager.GetListOpen(payee.mId, tmpTransactionBookId), null, true);
            ultraGrid1.Refresh();
        }

        private void ComputeTotal()
        {
            double totalDebit = 0, totalCredit = 0;
            foreach (UltraGridRow ugr in ultraGrid2.Rows)
            {
                // Every ultraGrid2 row must be bound to a TransactionBookDetails, or this cast
                // throws.
                TransactionBookDetails t = (TransactionBookDetails)ugr.ListObject;
                // Positive amounts add to debit and negative amounts add to credit, so totalCredit
                // is zero or negative and zero amounts count toward neither.
                totalDebit += t.mAmount > 0 ? t.mAmount : 0;
                totalCredit += t.mAmount < 0 ? t.mAmount : 0;
            }

            // The format's second section has no minus sign, so negatives print as positive.
            TotalDebitlabel.Text = totalDebit.ToString("#,##0.00;#,##0.00");
            TotalCreditlabel.Text = totalCredit.ToString("#,##0.00;#,##0.00");
            // The difference is debit plus the negative credit, so debit 100 and credit -60 give
            // 40.00; with debit 60 and credit -100 the result is -40, which also displays as
            // 40.00.
            TotalDifflabel.Text = (totalDebit + totalCredit).ToString("#,##0.00;#,##0.00");
        }

        private void ultraGrid1_AfterCellUpdate(object sender, CellEventArgs e)
        {
            if (!e.Cell.IsDataCell) return;

            // Only edits to the mSelect column react; other cell edits are ignored.
            if (e.Cell == e.Cell.Row.Cells["mSelect"])
            {
                BusinessEntities.AccountsPayable ap = (BusinessEntities.AccountsPayable)e.Cell.Row.ListObject;
                // No detail lines can be computed without a book, so the user is warned and
                // ultraGrid2 is left unchanged.
                if (TransactionBookultraCombo.Value == null)
                {
                    MessageUtil.Message("Please select book before selecting record");
                    return;
                }
                else
                {
                        if (ap.mSelect)
                        {
                            // No selected bank is passed as 0; the payable's amount seeds the
                            // computed detail lines.
                            ultraGrid2.SetDataBinding(TransactionBookDetailsManager.GetListComputeAccgt((int)TransactionBookultraCombo.Value, ap.mAmount, BankultraCombo.Value == null ? 0 : (int)BankultraCombo.Value), null, true);
                            ultraGrid2.Refresh();
                            ComputeTotal();
                            return;
                        }
                        else
                        {
                            // Unticking binds an empty collection, so ComputeTotal resets every
                            // label to 0.00.
                            ultraGrid2.SetDataBinding(new TransactionBookDetailsCollection(), null, true);
                            ultraGrid2.Refresh();
                            ComputeTotal();
                            return;
                        }
                }
            }
        }

        private void ultraGrid2_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // Cell-select clicking with updates allowed lets users edit the computed detail lines.
            e.Layout.Override.CellClickAction = CellClickAction.CellSelect;
            e.Layout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
        }

        private void SearchTransactionBookultraCombo_Leave(object sender, EventArgs e)
        {
            if (SupplierultraCombo.Value == null) return;
            int tmpTransactionBookId = SearchTransactionBookultraCombo.Value == null ? 0 : (int)SearchTransactionBookultraCombo.Value;
            ultraGrid1.SetDataBinding(AccountsPayableManager.GetListOpen((int)SupplierultraCombo.Value, tmpTransactionBookId), null, true);
            ultraGrid1.Refresh();
        }

        private void CurrencyIdultraCombo_Leave(object sender, EventArgs e)
        {
            if (CurrencyIdultraCombo.Value == null) return;
            // The rate is looked up for the form's creation date, not today.
            CurrencyRatetextBox.Text = CompanyNamesManager.GetListCurrencyRate((int)CurrencyIdultraCombo.Value, DateCreateddateTimePicker.Value).ToString();
        }

        private void AtcCodeultraCombo_Leave(object sender, EventArgs e)
        {
            if (AtcCodeultraCombo.Value == null)return;
            // The tax rate comes from the row object under ActiveRow.
            AtcCode atcCode = (AtcCode)AtcCodeultraCombo.ActiveRow.ListObject;
            TaxRatetextBox.Text = atcCode.mPercentage.ToString();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, not from a finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
