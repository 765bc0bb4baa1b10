namespace Vellaza.Pelnonix.Win
{
    partial class TransactionCloseForm
    {
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.MonthcomboBox = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.YeartextBox = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.StartDatedateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.EndDatedateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.Searchbutton = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panel14 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.TotalDebitlabel = new System.Windows.Forms.Label();
            this.TotalCreditlabel = new System.Windows.Forms.Label();
            this.TotalDifflabel = new System.Windows.Forms.Label();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ClosingEntriesultraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.AccountsPayableultraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.AccountsReceivableultraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.PaymentVoucherultraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.CashReceiptsultraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.GeneralJournalultraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.PettyCashultraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Height = 44;
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.MonthcomboBox);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.YeartextBox);
            this.panel1.Controls.Add(this.label26);
            this.panel1.Controls.Add(this.StartDatedateTimePicker);
            this.panel1.Controls.Add(this.EndDatedateTimePicker);
            this.panel1.Controls.Add(this.Searchbutton);
            this.panel1.Controls.Add(this.btnAdd);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(10, 14);
            this.label24.Size = new System.Drawing.Size(45, 18);
            this.label24.Text = "Month";
            // 
            // MonthcomboBox
            // 
            this.MonthcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MonthcomboBox.Items.AddRange(new object[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" });
            this.MonthcomboBox.Location = new System.Drawing.Point(58, 11);
            this.MonthcomboBox.Size = new System.Drawing.Size(110, 21);
            this.MonthcomboBox.SelectedIndexChanged += new System.EventHandler(this.MonthcomboBox_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(180, 14);
            this.label23.Size = new System.Drawing.Size(35, 18);
            this.label23.Text = "Year";
            // 
            // YeartextBox
            // 
            this.YeartextBox.Location = new System.Drawing.Point(218, 11);
            this.YeartextBox.Size = new System.Drawing.Size(60, 20);
            this.YeartextBox.Leave += new System.EventHandler(this.YeartextBox_Leave);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(292, 14);
            this.label26.Size = new System.Drawing.Size(45, 18);
            this.label26.Text = "Period";
            // 
            // StartDatedateTimePicker
            // 
            this.StartDatedateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.StartDatedateTimePicker.Location = new System.Drawing.Point(340, 11);
            this.StartDatedateTimePicker.ShowCheckBox = true;
            this.StartDatedateTimePicker.Size = new System.Drawing.Size(120, 20);
            // 
            // EndDatedateTimePicker
            // 
            this.EndDatedateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.EndDatedateTimePicker.Location = new System.Drawing.Point(466, 11);
            this.EndDatedateTimePicker.ShowCheckBox = true;
            this.EndDatedateTimePicker.Size = new System.Drawing.Size(120, 20);
            // 
            // Searchbutton
            // 
            this.Searchbutton.Location = new System.Drawing.Point(598, 9);
            this.Searchbutton.Size = new System.Drawing.Size(80, 25);
            this.Searchbutton.Text = "Search";
            this.Searchbutton.Click += new System.EventHandler(this.Searchbutton_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(684, 9);
            this.btnAdd.Size = new System.Drawing.Size(120, 25);
            this.btnAdd.Text = "Close Transaction";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // panel14
            // 
            this.panel14.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel14.Height = 26;
            this.panel14.Controls.Add(this.label13);
            this.panel14.Controls.Add(this.label9);
            this.panel14.Controls.Add(this.TotalDebitlabel);
            this.panel14.Controls.Add(this.label8);
            this.panel14.Controls.Add(this.TotalCreditlabel);
            this.panel14.Controls.Add(this.label7);
            this.panel14.Controls.Add(this.TotalDifflabel);
            this.label13.Location = new System.Drawing.Point(6, 5);
            this.label13.Size = new System.Drawing.Size(60, 18);
            this.label13.Text = "Total";
            this.label9.Location = new System.Drawing.Point(70, 5);
            this.label9.Size = new System.Drawing.Size(45, 18);
            this.label9.Text = "Debit";
            this.TotalDebitlabel.Location = new System.Drawing.Point(115, 5);
            this.TotalDebitlabel.Size = new System.Drawing.Size(110, 18);
            this.TotalDebitlabel.Text = "0.00";
            this.TotalDebitlabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Location = new System.Drawing.Point(240, 5);
            this.label8.Size = new System.Drawing.Size(45, 18);
            this.label8.Text = "Credit";
            this.TotalCreditlabel.Location = new System.Drawing.Point(285, 5);
            this.TotalCreditlabel.Size = new System.Drawing.Size(110, 18);
            this.TotalCreditlabel.Text = "0.00";
            this.TotalCreditlabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Location = new System.Drawing.Point(410, 5);
            this.label7.Size = new System.Drawing.Size(65, 18);
            this.label7.Text = "Difference";
            this.TotalDifflabel.Location = new System.Drawing.Point(475, 5);
            this.TotalDifflabel.Size = new System.Drawing.Size(110, 18);
            this.TotalDifflabel.Text = "0.00";
            this.TotalDifflabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ClosingEntriesultraGrid
            // 
            this.ClosingEntriesultraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClosingEntriesultraGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid2_InitializeLayout);
            this.ultraTabPageControl1.Controls.Add(this.ClosingEntriesultraGrid);
            this.ultraTabPageControl1.Controls.Add(this.panel14);
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Closing Entries";
            // 
            // AccountsPayableultraGrid
            // 
            this.AccountsPayableultraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AccountsPayableultraGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid2_InitializeLayout);
            this.ultraTabPageControl2.Controls.Add(this.AccountsPayableultraGrid);
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Accounts Payable";
            // 
            // AccountsReceivableultraGrid
            // 
            this.AccountsReceivableultraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AccountsReceivableultraGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid2_InitializeLayout);
            this.ultraTabPageControl3.Controls.Add(this.AccountsReceivableultraGrid);
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "Accounts Receivable";
            // 
            // PaymentVoucherultraGrid
            // 
            this.PaymentVoucherultraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PaymentVoucherultraGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid2_InitializeLayout);
            this.ultraTabPageControl4.Controls.Add(this.PaymentVoucherultraGrid);
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "Payment Voucher";
            // 
            // CashReceiptsultraGrid
            // 
            this.CashReceiptsultraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CashReceiptsultraGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid2_InitializeLayout);
            this.ultraTabPageControl5.Controls.Add(this.CashReceiptsultraGrid);
            ultraTab5.TabPage = this.ultraTabPageControl5;
            ultraTab5.Text = "Cash Receipts";
            // 
            // GeneralJournalultraGrid
            // 
            this.GeneralJournalultraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GeneralJournalultraGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid2_InitializeLayout);
            this.ultraTabPageControl6.Controls.Add(this.GeneralJournalultraGrid);
            ultraTab6.TabPage = this.ultraTabPageControl6;
            ultraTab6.Text = "General Journal";
            // 
            // PettyCashultraGrid
            // 
            this.PettyCashultraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PettyCashultraGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid2_InitializeLayout);
            this.ultraTabPageControl7.Controls.Add(this.PettyCashultraGrid);
            ultraTab7.TabPage = this.ultraTabPageControl7;
            ultraTab7.Text = "Petty Cash";
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] { ultraTab1, ultraTab2, ultraTab3, ultraTab4, ultraTab5, ultraTab6, ultraTab7 });
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Controls.Add(this.ultraTabControl1);
            // 
            // TransactionCloseForm
            // 
            this.ClientSize = new System.Drawing.Size(900, 520);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel1);
            this.Name = "TransactionCloseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transaction Close";
            this.Load += new System.EventHandler(this.TransactionCloseForm_Load);
            this.ResumeLayout(false);
        }
    }
}
