using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Utilities
{
    /// <summary>Confirms the entry lines of a payment voucher before it is saved.</summary>
    public class ConfirmTransaction : ConfirmTransactionForm<PaymentVoucherDetailCollection> { }

    /// <summary>Confirms the entry lines of a payable before it is saved.</summary>
    public class ConfirmTransactionAP : ConfirmTransactionForm<AccountsPayableDetailsCollection> { }

    /// <summary>Confirms the entry lines of a receivable before it is saved.</summary>
    public class ConfirmTransactionAR : ConfirmTransactionForm<AccountsReceivableDetailsCollection> { }

    /// <summary>
    /// Shows the entry lines of a voucher before it is saved and lets them be edited. Confirm
    /// sets mConfirm and hands the lines back in items_confirm; closing otherwise leaves mConfirm false.
    /// </summary>
    public class ConfirmTransactionForm<TCollection> : Form where TCollection : class, new()
    {
        private UltraGrid ultraGrid1;
        private Panel panel1;
        private Label TotalDebitlabel;
        private Label TotalCreditlabel;
        private Label TotalDifflabel;
        private Button Confirmbutton;
        private Button Cancelbutton;

        public TCollection items { get; set; }
        public TCollection items_confirm { get; set; }
        public bool mConfirm { get; set; }

        public ConfirmTransactionForm()
        {
            InitializeComponent();
        }

        private void ComputeTotal()
        {
            double debit = 0, credit = 0;
            foreach (UltraGridRow row in ultraGrid1.Rows)
            {
                double amount = Convert.ToDouble(row.Cells["mAmount"].Value);
                debit += amount > 0 ? amount : 0;
                credit += amount < 0 ? amount : 0;
            }
            TotalDebitlabel.Text = "Debit: " + debit.ToString("#,##0.00;#,##0.00");
            TotalCreditlabel.Text = "Credit: " + credit.ToString("#,##0.00;#,##0.00");
            TotalDifflabel.Text = "Difference: " + (debit + credit).ToString("#,##0.00;#,##0.00");
        }

        private void ConfirmTransaction_Load(object sender, EventArgs e)
        {
            ultraGrid1.SetDataBinding(items ?? new TCollection(), null, true);
            ultraGrid1.Refresh();
            ComputeTotal();
        }

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            e.Layout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            e.Layout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
        }

        private void ultraGrid1_AfterCellUpdate(object sender, CellEventArgs e)
        {
            ComputeTotal();
        }

        private void Confirmbutton_Click(object sender, EventArgs e)
        {
            items_confirm = (TCollection)ultraGrid1.DataSource;
            mConfirm = true;
            this.Close();
        }

        private void Cancelbutton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            UltraGridBand band = new UltraGridBand("Band 0", -1);
            UltraGridColumn code = new UltraGridColumn("mChartOfAccountIdCode") { CellActivation = Activation.NoEdit };
            UltraGridColumn name = new UltraGridColumn("mChartOfAccountIdName") { CellActivation = Activation.NoEdit };
            UltraGridColumn amount = new UltraGridColumn("mAmount") { Format = "#,##0.00" };
            UltraGridColumn remarks = new UltraGridColumn("mRemarks");
            code.Header.Caption = "Code";
            name.Header.Caption = "Account";
            amount.Header.Caption = "Amount (+ debit / - credit)";
            remarks.Header.Caption = "Remarks";
            band.Columns.AddRange(new object[] { code, name, amount, remarks });

            this.ultraGrid1 = new UltraGrid { Dock = DockStyle.Fill, Name = "ultraGrid1" };
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(band);
            this.ultraGrid1.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            this.ultraGrid1.InitializeLayout += new InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ultraGrid1.AfterCellUpdate += new CellEventHandler(this.ultraGrid1_AfterCellUpdate);

            this.TotalDebitlabel = new Label { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(160, 17) };
            this.TotalCreditlabel = new Label { Location = new System.Drawing.Point(178, 12), Size = new System.Drawing.Size(160, 17) };
            this.TotalDifflabel = new Label { Location = new System.Drawing.Point(344, 12), Size = new System.Drawing.Size(180, 17) };
            this.Confirmbutton = new Button { Name = "Confirmbutton", Text = "Confirm", Dock = DockStyle.Right, Width = 85 };
            this.Cancelbutton = new Button { Name = "Cancelbutton", Text = "Cancel", Dock = DockStyle.Right, Width = 85 };
            this.Confirmbutton.Click += new EventHandler(this.Confirmbutton_Click);
            this.Cancelbutton.Click += new EventHandler(this.Cancelbutton_Click);
            this.panel1 = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            this.panel1.Controls.AddRange(new Control[] { this.TotalDebitlabel, this.TotalCreditlabel, this.TotalDifflabel, this.Confirmbutton, this.Cancelbutton });

            this.CancelButton = this.Cancelbutton;
            this.ClientSize = new System.Drawing.Size(700, 360);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmTransaction";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Confirm Transaction";
            this.Load += new EventHandler(this.ConfirmTransaction_Load);
        }
    }
}
