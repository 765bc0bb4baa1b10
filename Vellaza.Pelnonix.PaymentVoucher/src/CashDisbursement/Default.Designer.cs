namespace Vellaza.Pelnonix.PaymentVoucher.CashDisbursement
{
    partial class Default
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn mDateCreated = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDateCreated");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mRefNo = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mRefNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mTrxNo = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mTrxNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mPayeeInformationName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mPayeeInformationName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mTinNo = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mTinNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mRemarks = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mRemarks");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mChartOfAccountIdCode = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mChartOfAccountIdCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mChartOfAccountIdName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mChartOfAccountIdName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mRemarks2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mRemarks2");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mDebitAmount = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDebitAmount");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCreditAmount = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCreditAmount");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCancelledBy = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCancelledBy");
            this.panel1 = new System.Windows.Forms.Panel();
            this.StartDatelabel = new System.Windows.Forms.Label();
            this.StartdateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.EndDatelabel = new System.Windows.Forms.Label();
            this.EnddateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.Companylabel = new System.Windows.Forms.Label();
            this.CompanyultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.Branchlabel = new System.Windows.Forms.Label();
            this.BranchultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.Searchbutton = new System.Windows.Forms.Button();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BranchultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.StartDatelabel);
            this.panel1.Controls.Add(this.StartdateTimePicker);
            this.panel1.Controls.Add(this.EndDatelabel);
            this.panel1.Controls.Add(this.EnddateTimePicker);
            this.panel1.Controls.Add(this.Companylabel);
            this.panel1.Controls.Add(this.CompanyultraCombo);
            this.panel1.Controls.Add(this.Branchlabel);
            this.panel1.Controls.Add(this.BranchultraCombo);
            this.panel1.Controls.Add(this.Searchbutton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1110, 40);
            this.panel1.TabIndex = 0;
            // 
            // StartDatelabel
            // 
            this.StartDatelabel.AutoSize = true;
            this.StartDatelabel.Location = new System.Drawing.Point(12, 13);
            this.StartDatelabel.Name = "StartDatelabel";
            this.StartDatelabel.Size = new System.Drawing.Size(30, 13);
            this.StartDatelabel.TabIndex = 0;
            this.StartDatelabel.Text = "From";
            // 
            // StartdateTimePicker
            // 
            this.StartdateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.StartdateTimePicker.Location = new System.Drawing.Point(50, 9);
            this.StartdateTimePicker.Name = "StartdateTimePicker";
            this.StartdateTimePicker.Size = new System.Drawing.Size(110, 20);
            this.StartdateTimePicker.TabIndex = 1;
            // 
            // EndDatelabel
            // 
            this.EndDatelabel.AutoSize = true;
            this.EndDatelabel.Location = new System.Drawing.Point(175, 13);
            this.EndDatelabel.Name = "EndDatelabel";
            this.EndDatelabel.Size = new System.Drawing.Size(20, 13);
            this.EndDatelabel.TabIndex = 2;
            this.EndDatelabel.Text = "To";
            // 
            // EnddateTimePicker
            // 
            this.EnddateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.EnddateTimePicker.Location = new System.Drawing.Point(203, 9);
            this.EnddateTimePicker.Name = "EnddateTimePicker";
            this.EnddateTimePicker.Size = new System.Drawing.Size(110, 20);
            this.EnddateTimePicker.TabIndex = 3;
            // 
            // Companylabel
            // 
            this.Companylabel.AutoSize = true;
            this.Companylabel.Location = new System.Drawing.Point(328, 13);
            this.Companylabel.Name = "Companylabel";
            this.Companylabel.Size = new System.Drawing.Size(51, 13);
            this.Companylabel.TabIndex = 4;
            this.Companylabel.Text = "Company";
            // 
            // CompanyultraCombo
            // 
            this.CompanyultraCombo.Location = new System.Drawing.Point(385, 9);
            this.CompanyultraCombo.Name = "CompanyultraCombo";
            this.CompanyultraCombo.Size = new System.Drawing.Size(200, 21);
            this.CompanyultraCombo.TabIndex = 5;
            // 
            // Branchlabel
            // 
            this.Branchlabel.AutoSize = true;
            this.Branchlabel.Location = new System.Drawing.Point(600, 13);
            this.Branchlabel.Name = "Branchlabel";
            this.Branchlabel.Size = new System.Drawing.Size(41, 13);
            this.Branchlabel.TabIndex = 6;
            this.Branchlabel.Text = "Branch";
            // 
            // BranchultraCombo
            // 
            this.BranchultraCombo.Location = new System.Drawing.Point(647, 9);
            this.BranchultraCombo.Name = "BranchultraCombo";
            this.BranchultraCombo.Size = new System.Drawing.Size(160, 21);
            this.BranchultraCombo.TabIndex = 7;
            // 
            // Searchbutton
            // 
            this.Searchbutton.Location = new System.Drawing.Point(822, 7);
            this.Searchbutton.Name = "Searchbutton";
            this.Searchbutton.Size = new System.Drawing.Size(90, 25);
            this.Searchbutton.TabIndex = 8;
            this.Searchbutton.Text = "Search";
            this.Searchbutton.UseVisualStyleBackColor = true;
            this.Searchbutton.Click += new System.EventHandler(this.Searchbutton_Click);
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            mDateCreated.Header.Caption = "Date";
            mDateCreated.Header.VisiblePosition = 0;
            mDateCreated.Width = 80;
            mDateCreated.Format = "MM/dd/yyyy";
            mRefNo.Header.Caption = "Ref No.";
            mRefNo.Header.VisiblePosition = 1;
            mRefNo.Width = 90;
            mTrxNo.Header.Caption = "Trx No.";
            mTrxNo.Header.VisiblePosition = 2;
            mTrxNo.Width = 90;
            mPayeeInformationName.Header.Caption = "Payee";
            mPayeeInformationName.Header.VisiblePosition = 3;
            mPayeeInformationName.Width = 160;
            mTinNo.Header.Caption = "TIN";
            mTinNo.Header.VisiblePosition = 4;
            mTinNo.Width = 90;
            mRemarks.Header.Caption = "Remarks";
            mRemarks.Header.VisiblePosition = 5;
            mRemarks.Width = 150;
            mChartOfAccountIdCode.Header.Caption = "Account Code";
            mChartOfAccountIdCode.Header.VisiblePosition = 6;
            mChartOfAccountIdCode.Width = 80;
            mChartOfAccountIdName.Header.Caption = "Account Name";
            mChartOfAccountIdName.Header.VisiblePosition = 7;
            mChartOfAccountIdName.Width = 160;
            mRemarks2.Header.Caption = "Detail Remarks";
            mRemarks2.Header.VisiblePosition = 8;
            mRemarks2.Width = 120;
            mDebitAmount.Header.Caption = "Debit";
            mDebitAmount.Header.VisiblePosition = 9;
            mDebitAmount.Width = 90;
            mDebitAmount.Format = "#,##0.00";
            mCreditAmount.Header.Caption = "Credit";
            mCreditAmount.Header.VisiblePosition = 10;
            mCreditAmount.Width = 90;
            mCreditAmount.Format = "#,##0.00";
            mCancelledBy.Header.Caption = "Cancelled By";
            mCancelledBy.Header.VisiblePosition = 11;
            ultraGridBand1.Columns.AddRange(new object[] {
            mDateCreated,
            mRefNo,
            mTrxNo,
            mPayeeInformationName,
            mTinNo,
            mRemarks,
            mChartOfAccountIdCode,
            mChartOfAccountIdName,
            mRemarks2,
            mDebitAmount,
            mCreditAmount,
            mCancelledBy});
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Location = new System.Drawing.Point(0, 40);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(1110, 523);
            this.ultraGrid1.TabIndex = 1;
            this.ultraGrid1.Text = "ultraGrid1";
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            // 
            // Default
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1110, 563);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.panel1);
            this.Name = "Default";
            this.Text = "Cash Disbursement Journal";
            this.Load += new System.EventHandler(this.Default_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BranchultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label StartDatelabel;
        private System.Windows.Forms.DateTimePicker StartdateTimePicker;
        private System.Windows.Forms.Label EndDatelabel;
        private System.Windows.Forms.DateTimePicker EnddateTimePicker;
        private System.Windows.Forms.Label Companylabel;
        private Infragistics.Win.UltraWinGrid.UltraCombo CompanyultraCombo;
        private System.Windows.Forms.Label Branchlabel;
        private Infragistics.Win.UltraWinGrid.UltraCombo BranchultraCombo;
        private System.Windows.Forms.Button Searchbutton;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
    }
}
