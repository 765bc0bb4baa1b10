namespace Vellaza.Pelnonix.ChartOfAccount.TransactionPrefix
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
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ICD", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn mId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mModulePrefix = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mModulePrefix");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mDebitAccountId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDebitAccountId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mDebitAccountIdName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDebitAccountIdName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCreditAccountId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCreditAccountId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCreditAccountIdName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCreditAccountIdName");
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pagingControl1 = new Vellaza.Pelnonix.Controls.Paging();
            this.leftArrow1 = new Vellaza.Pelnonix.Controls.LeftArrow();
            this.rightArrow1 = new Vellaza.Pelnonix.Controls.RightArrow();
            this.panel1 = new System.Windows.Forms.Panel();
            this.icrudButton1 = new Vellaza.Pelnonix.Controls.ICRUDButton();
            this.Idlabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ModulePrefixultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label2 = new System.Windows.Forms.Label();
            this.DebitAccountultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.CreditAccountultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.DebitAccountlinkLabel = new System.Windows.Forms.LinkLabel();
            this.CreditAccountlinkLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModulePrefixultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DebitAccountultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreditAccountultraCombo)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.ultraGrid1);
            this.splitContainer1.Panel1.Controls.Add(this.leftArrow1);
            this.splitContainer1.Panel1.Controls.Add(this.pagingControl1);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.rightArrow1);
            this.splitContainer1.Size = new System.Drawing.Size(900, 560);
            this.splitContainer1.SplitterDistance = 450;
            this.splitContainer1.TabIndex = 0;
            // 
            // ultraGrid1
            // 
            mId.Header.VisiblePosition = 0;
            mId.Hidden = true;
            mModulePrefix.Header.VisiblePosition = 1;
            mModulePrefix.Header.Caption = "Module Prefix";
            mModulePrefix.Width = 100;
            mDebitAccountId.Header.VisiblePosition = 2;
            mDebitAccountId.Hidden = true;
            mDebitAccountIdName.Header.VisiblePosition = 3;
            mDebitAccountIdName.Header.Caption = "Debit Account";
            mDebitAccountIdName.Width = 250;
            mCreditAccountId.Header.VisiblePosition = 4;
            mCreditAccountId.Hidden = true;
            mCreditAccountIdName.Header.VisiblePosition = 5;
            mCreditAccountIdName.Header.Caption = "Credit Account";
            mCreditAccountIdName.Width = 250;
            ultraGridBand1.Columns.AddRange(new object[] { mId, mModulePrefix, mDebitAccountId, mDebitAccountIdName, mCreditAccountId, mCreditAccountIdName });
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.TabIndex = 0;
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ultraGrid1.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid1_DoubleClickRow);
            this.ultraGrid1.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ultraGrid1_BeforeRowsDeleted);
            // 
            // pagingControl1
            // 
            this.pagingControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pagingControl1.Name = "pagingControl1";
            this.pagingControl1.TabIndex = 1;
            this.pagingControl1._FillGrid += new System.EventHandler(this.pagingControl1__FillGrid);
            this.pagingControl1._FirstRecord += new System.EventHandler(this.pagingControl1__FirstRecord);
            this.pagingControl1._PreviousRecord += new System.EventHandler(this.pagingControl1__PreviousRecord);
            this.pagingControl1._NextRecord += new System.EventHandler(this.pagingControl1__NextRecord);
            this.pagingControl1._LastRecord += new System.EventHandler(this.pagingControl1__LastRecord);
            // 
            // leftArrow1
            // 
            this.leftArrow1.Dock = System.Windows.Forms.DockStyle.Right;
            this.leftArrow1.Name = "leftArrow1";
            this.leftArrow1.TabIndex = 2;
            this.leftArrow1._ExpandPanel += new System.EventHandler(this.leftArrow1__ExpandPanel);
            // 
            // rightArrow1
            // 
            this.rightArrow1.Dock = System.Windows.Forms.DockStyle.Left;
            this.rightArrow1.Name = "rightArrow1";
            this.rightArrow1.TabIndex = 1;
            this.rightArrow1._HidePanel += new System.EventHandler(this.rightArrow1__HidePanel);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 0;
            this.panel1.Controls.Add(this.Idlabel);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 18);
            this.label1.Name = "label1";
            this.label1.Text = "Module Prefix";
            this.panel1.Controls.Add(this.label1);
            this.ModulePrefixultraCombo.Location = new System.Drawing.Point(160, 15);
            this.ModulePrefixultraCombo.Name = "ModulePrefixultraCombo";
            this.ModulePrefixultraCombo.Size = new System.Drawing.Size(320, 21);
            this.ModulePrefixultraCombo.TabIndex = 0;
            this.ModulePrefixultraCombo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.panel1.Controls.Add(this.ModulePrefixultraCombo);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 45);
            this.label2.Name = "label2";
            this.label2.Text = "Debit Account";
            this.panel1.Controls.Add(this.label2);
            this.DebitAccountultraCombo.Location = new System.Drawing.Point(160, 42);
            this.DebitAccountultraCombo.Name = "DebitAccountultraCombo";
            this.DebitAccountultraCombo.Size = new System.Drawing.Size(320, 21);
            this.DebitAccountultraCombo.TabIndex = 1;
            this.DebitAccountultraCombo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.panel1.Controls.Add(this.DebitAccountultraCombo);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 72);
            this.label3.Name = "label3";
            this.label3.Text = "Credit Account";
            this.panel1.Controls.Add(this.label3);
            this.CreditAccountultraCombo.Location = new System.Drawing.Point(160, 69);
            this.CreditAccountultraCombo.Name = "CreditAccountultraCombo";
            this.CreditAccountultraCombo.Size = new System.Drawing.Size(320, 21);
            this.CreditAccountultraCombo.TabIndex = 2;
            this.CreditAccountultraCombo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.panel1.Controls.Add(this.CreditAccountultraCombo);
            this.DebitAccountlinkLabel.AutoSize = true;
            this.DebitAccountlinkLabel.Location = new System.Drawing.Point(490, 45);
            this.DebitAccountlinkLabel.Name = "DebitAccountlinkLabel";
            this.DebitAccountlinkLabel.Text = "Search";
            this.DebitAccountlinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DebitAccountlinkLabel_LinkClicked);
            this.panel1.Controls.Add(this.DebitAccountlinkLabel);
            this.CreditAccountlinkLabel.AutoSize = true;
            this.CreditAccountlinkLabel.Location = new System.Drawing.Point(490, 72);
            this.CreditAccountlinkLabel.Name = "CreditAccountlinkLabel";
            this.CreditAccountlinkLabel.Text = "Search";
            this.CreditAccountlinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CreditAccountlinkLabel_LinkClicked);
            this.panel1.Controls.Add(this.CreditAccountlinkLabel);
            // 
            // icrudButton1
            // 
            this.icrudButton1.Location = new System.Drawing.Point(160, 156);
            this.icrudButton1.Name = "icrudButton1";
            this.icrudButton1.TabIndex = 3;
            this.icrudButton1._SaveRecord += new System.EventHandler(this.icrudButton1__SaveRecord);
            this.icrudButton1._CancelTransaction += new System.EventHandler(this.icrudButton1__CancelTransaction);
            this.panel1.Controls.Add(this.icrudButton1);
            // 
            // Idlabel
            // 
            this.Idlabel.AutoSize = true;
            this.Idlabel.Location = new System.Drawing.Point(490, 18);
            this.Idlabel.Name = "Idlabel";
            this.Idlabel.Tag = "id";
            this.Idlabel.Text = "0";
            this.Idlabel.Visible = false;
            // 
            // Default
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Default";
            this.Text = "Transaction Prefix";
            this.Load += new System.EventHandler(this.Default_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModulePrefixultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DebitAccountultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreditAccountultraCombo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private Vellaza.Pelnonix.Controls.Paging pagingControl1;
        private Vellaza.Pelnonix.Controls.LeftArrow leftArrow1;
        private Vellaza.Pelnonix.Controls.RightArrow rightArrow1;
        private System.Windows.Forms.Panel panel1;
        private Vellaza.Pelnonix.Controls.ICRUDButton icrudButton1;
        private System.Windows.Forms.Label Idlabel;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinGrid.UltraCombo ModulePrefixultraCombo;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinGrid.UltraCombo DebitAccountultraCombo;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinGrid.UltraCombo CreditAccountultraCombo;
        private System.Windows.Forms.LinkLabel DebitAccountlinkLabel;
        private System.Windows.Forms.LinkLabel CreditAccountlinkLabel;
    }
}
