namespace Vellaza.Pelnonix.ChartOfAccount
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
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCode = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mMainAccountCode = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mMainAccountCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mAccountTypeName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountTypeName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mAccountClassificationName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountClassificationName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mAccountGroupName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountGroupName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mAccountCategoryName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountCategoryName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mModuleType = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mModuleType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mVatableRate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mVatableRate");
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pagingControl1 = new Vellaza.Pelnonix.Controls.Paging();
            this.leftArrow1 = new Vellaza.Pelnonix.Controls.LeftArrow();
            this.rightArrow1 = new Vellaza.Pelnonix.Controls.RightArrow();
            this.panel1 = new System.Windows.Forms.Panel();
            this.icrudButton1 = new Vellaza.Pelnonix.Controls.ICRUDButton();
            this.Idlabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.CodetextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.NametextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ParentultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.AccountTypeultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label5 = new System.Windows.Forms.Label();
            this.AccountClassificationultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label6 = new System.Windows.Forms.Label();
            this.AccountGroupultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label7 = new System.Windows.Forms.Label();
            this.AccountCategoryultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label8 = new System.Windows.Forms.Label();
            this.ClosingAccountultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label9 = new System.Windows.Forms.Label();
            this.ModuleTypeultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label10 = new System.Windows.Forms.Label();
            this.VatableRatetextBox = new System.Windows.Forms.TextBox();
            this.NormalBalancecheckBox = new System.Windows.Forms.CheckBox();
            this.PayablecheckBox = new System.Windows.Forms.CheckBox();
            this.VatcheckBox = new System.Windows.Forms.CheckBox();
            this.BankReconcheckBox = new System.Windows.Forms.CheckBox();
            this.ExcludeQapcheckBox = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.RemarkstextBox = new System.Windows.Forms.TextBox();
            this.FSSettingslinkLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParentultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccountTypeultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccountClassificationultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccountGroupultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccountCategoryultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClosingAccountultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleTypeultraCombo)).BeginInit();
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
            mCode.Header.VisiblePosition = 1;
            mCode.Header.Caption = "Code";
            mCode.Width = 90;
            mName.Header.VisiblePosition = 2;
            mName.Header.Caption = "Name";
            mName.Width = 220;
            mMainAccountCode.Header.VisiblePosition = 3;
            mMainAccountCode.Header.Caption = "Main Account";
            mMainAccountCode.Width = 90;
            mAccountTypeName.Header.VisiblePosition = 4;
            mAccountTypeName.Header.Caption = "Account Type";
            mAccountTypeName.Width = 120;
            mAccountClassificationName.Header.VisiblePosition = 5;
            mAccountClassificationName.Header.Caption = "Classification";
            mAccountClassificationName.Width = 120;
            mAccountGroupName.Header.VisiblePosition = 6;
            mAccountGroupName.Header.Caption = "Group";
            mAccountGroupName.Width = 120;
            mAccountCategoryName.Header.VisiblePosition = 7;
            mAccountCategoryName.Header.Caption = "Category";
            mAccountCategoryName.Width = 120;
            mModuleType.Header.VisiblePosition = 8;
            mModuleType.Header.Caption = "Module Type";
            mModuleType.Width = 80;
            mVatableRate.Header.VisiblePosition = 9;
            mVatableRate.Header.Caption = "Rate";
            mVatableRate.Width = 50;
            ultraGridBand1.Columns.AddRange(new object[] { mId, mCode, mName, mMainAccountCode, mAccountTypeName, mAccountClassificationName, mAccountGroupName, mAccountCategoryName, mModuleType, mVatableRate });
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
            this.label1.Text = "Code";
            this.panel1.Controls.Add(this.label1);
            this.CodetextBox.Location = new System.Drawing.Point(160, 15);
            this.CodetextBox.Name = "CodetextBox";
            this.CodetextBox.Size = new System.Drawing.Size(320, 21);
            this.CodetextBox.TabIndex = 0;
            this.panel1.Controls.Add(this.CodetextBox);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 45);
            this.label2.Name = "label2";
            this.label2.Text = "Name";
            this.panel1.Controls.Add(this.label2);
            this.NametextBox.Location = new System.Drawing.Point(160, 42);
            this.NametextBox.Name = "NametextBox";
            this.NametextBox.Size = new System.Drawing.Size(320, 21);
            this.NametextBox.TabIndex = 1;
            this.panel1.Controls.Add(this.NametextBox);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 72);
            this.label3.Name = "label3";
            this.label3.Text = "Main Account";
            this.panel1.Controls.Add(this.label3);
            this.ParentultraCombo.Location = new System.Drawing.Point(160, 69);
            this.ParentultraCombo.Name = "ParentultraCombo";
            this.ParentultraCombo.Size = new System.Drawing.Size(320, 21);
            this.ParentultraCombo.TabIndex = 2;
            this.ParentultraCombo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.panel1.Controls.Add(this.ParentultraCombo);
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 99);
            this.label4.Name = "label4";
            this.label4.Text = "Account Type";
            this.panel1.Controls.Add(this.label4);
            this.AccountTypeultraCombo.Location = new System.Drawing.Point(160, 96);
            this.AccountTypeultraCombo.Name = "AccountTypeultraCombo";
            this.AccountTypeultraCombo.Size = new System.Drawing.Size(320, 21);
            this.AccountTypeultraCombo.TabIndex = 3;
            this.AccountTypeultraCombo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.panel1.Controls.Add(this.AccountTypeultraCombo);
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 126);
            this.label5.Name = "label5";
            this.label5.Text = "Classification";
            this.panel1.Controls.Add(this.label5);
            this.AccountClassificationultraCombo.Location = new System.Drawing.Point(160, 123);
            this.AccountClassificationultraCombo.Name = "AccountClassificationultraCombo";
            this.AccountClassificationultraCombo.Size = new System.Drawing.Size(320, 21);
            this.AccountClassificationultraCombo.TabIndex = 4;
            this.AccountClassificationultraCombo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.panel1.Controls.Add(this.AccountClassificationultraCombo);
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 153);
            this.label6.Name = "label6";
            this.label6.Text = "Group";
            this.panel1.Controls.Add(this.label6);
            this.AccountGroupultraCombo.Location = new System.Drawing.Point(160, 150);
            this.AccountGroupultraCombo.Name = "AccountGroupultraCombo";
            this.AccountGroupultraCombo.Size = new System.Drawing.Size(320, 21);
            this.AccountGroupultraCombo.TabIndex = 5;
            this.AccountGroupultraCombo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.panel1.Controls.Add(this.AccountGroupultraCombo);
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 180);
            this.label7.Name = "label7";
            this.label7.Text = "Category";
            this.panel1.Controls.Add(this.label7);
            this.AccountCategoryultraCombo.Location = new System.Drawing.Point(160, 177);
            this.AccountCategoryultraCombo.Name = "AccountCategoryultraCombo";
            this.AccountCategoryultraCombo.Size = new System.Drawing.Size(320, 21);
            this.AccountCategoryultraCombo.TabIndex = 6;
            this.AccountCategoryultraCombo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.panel1.Controls.Add(this.AccountCategoryultraCombo);
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 207);
            this.label8.Name = "label8";
            this.label8.Text = "Closing Account";
            this.panel1.Controls.Add(this.label8);
            this.ClosingAccountultraCombo.Location = new System.Drawing.Point(160, 204);
            this.ClosingAccountultraCombo.Name = "ClosingAccountultraCombo";
            this.ClosingAccountultraCombo.Size = new System.Drawing.Size(320, 21);
            this.ClosingAccountultraCombo.TabIndex = 7;
            this.ClosingAccountultraCombo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.panel1.Controls.Add(this.ClosingAccountultraCombo);
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 234);
            this.label9.Name = "label9";
            this.label9.Text = "Module Type";
            this.panel1.Controls.Add(this.label9);
            this.ModuleTypeultraCombo.Location = new System.Drawing.Point(160, 231);
            this.ModuleTypeultraCombo.Name = "ModuleTypeultraCombo";
            this.ModuleTypeultraCombo.Size = new System.Drawing.Size(320, 21);
            this.ModuleTypeultraCombo.TabIndex = 8;
            this.ModuleTypeultraCombo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.panel1.Controls.Add(this.ModuleTypeultraCombo);
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 261);
            this.label10.Name = "label10";
            this.label10.Text = "Vatable Rate";
            this.panel1.Controls.Add(this.label10);
            this.VatableRatetextBox.Location = new System.Drawing.Point(160, 258);
            this.VatableRatetextBox.Name = "VatableRatetextBox";
            this.VatableRatetextBox.Size = new System.Drawing.Size(320, 21);
            this.VatableRatetextBox.TabIndex = 9;
            this.VatableRatetextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VatableRatetextBox_KeyPress);
            this.panel1.Controls.Add(this.VatableRatetextBox);
            this.NormalBalancecheckBox.AutoSize = true;
            this.NormalBalancecheckBox.Location = new System.Drawing.Point(160, 285);
            this.NormalBalancecheckBox.Name = "NormalBalancecheckBox";
            this.NormalBalancecheckBox.Text = "Normal Balance";
            this.NormalBalancecheckBox.TabIndex = 10;
            this.panel1.Controls.Add(this.NormalBalancecheckBox);
            this.PayablecheckBox.AutoSize = true;
            this.PayablecheckBox.Location = new System.Drawing.Point(310, 285);
            this.PayablecheckBox.Name = "PayablecheckBox";
            this.PayablecheckBox.Text = "Payable";
            this.PayablecheckBox.TabIndex = 11;
            this.panel1.Controls.Add(this.PayablecheckBox);
            this.VatcheckBox.AutoSize = true;
            this.VatcheckBox.Location = new System.Drawing.Point(460, 285);
            this.VatcheckBox.Name = "VatcheckBox";
            this.VatcheckBox.Text = "VAT";
            this.VatcheckBox.TabIndex = 12;
            this.panel1.Controls.Add(this.VatcheckBox);
            this.BankReconcheckBox.AutoSize = true;
            this.BankReconcheckBox.Location = new System.Drawing.Point(160, 312);
            this.BankReconcheckBox.Name = "BankReconcheckBox";
            this.BankReconcheckBox.Text = "Bank Recon";
            this.BankReconcheckBox.TabIndex = 13;
            this.panel1.Controls.Add(this.BankReconcheckBox);
            this.ExcludeQapcheckBox.AutoSize = true;
            this.ExcludeQapcheckBox.Location = new System.Drawing.Point(310, 312);
            this.ExcludeQapcheckBox.Name = "ExcludeQapcheckBox";
            this.ExcludeQapcheckBox.Text = "Exclude QAP";
            this.ExcludeQapcheckBox.TabIndex = 14;
            this.panel1.Controls.Add(this.ExcludeQapcheckBox);
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 342);
            this.label11.Name = "label11";
            this.label11.Text = "Remarks";
            this.panel1.Controls.Add(this.label11);
            this.RemarkstextBox.Location = new System.Drawing.Point(160, 339);
            this.RemarkstextBox.Name = "RemarkstextBox";
            this.RemarkstextBox.Size = new System.Drawing.Size(320, 60);
            this.RemarkstextBox.TabIndex = 15;
            this.RemarkstextBox.Multiline = true;
            this.panel1.Controls.Add(this.RemarkstextBox);
            this.FSSettingslinkLabel.AutoSize = true;
            this.FSSettingslinkLabel.Location = new System.Drawing.Point(160, 408);
            this.FSSettingslinkLabel.Name = "FSSettingslinkLabel";
            this.FSSettingslinkLabel.Text = "Financial Statement Settings";
            this.FSSettingslinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FSSettingslinkLabel_LinkClicked);
            this.panel1.Controls.Add(this.FSSettingslinkLabel);
            // 
            // icrudButton1
            // 
            this.icrudButton1.Location = new System.Drawing.Point(160, 438);
            this.icrudButton1.Name = "icrudButton1";
            this.icrudButton1.TabIndex = 16;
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
            this.Text = "Chart Of Account";
            this.Load += new System.EventHandler(this.Default_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParentultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccountTypeultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccountClassificationultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccountGroupultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccountCategoryultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClosingAccountultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleTypeultraCombo)).EndInit();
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
        private System.Windows.Forms.TextBox CodetextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox NametextBox;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinGrid.UltraCombo ParentultraCombo;
        private System.Windows.Forms.Label label4;
        private Infragistics.Win.UltraWinGrid.UltraCombo AccountTypeultraCombo;
        private System.Windows.Forms.Label label5;
        private Infragistics.Win.UltraWinGrid.UltraCombo AccountClassificationultraCombo;
        private System.Windows.Forms.Label label6;
        private Infragistics.Win.UltraWinGrid.UltraCombo AccountGroupultraCombo;
        private System.Windows.Forms.Label label7;
        private Infragistics.Win.UltraWinGrid.UltraCombo AccountCategoryultraCombo;
        private System.Windows.Forms.Label label8;
        private Infragistics.Win.UltraWinGrid.UltraCombo ClosingAccountultraCombo;
        private System.Windows.Forms.Label label9;
        private Infragistics.Win.UltraWinGrid.UltraCombo ModuleTypeultraCombo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox VatableRatetextBox;
        private System.Windows.Forms.CheckBox NormalBalancecheckBox;
        private System.Windows.Forms.CheckBox PayablecheckBox;
        private System.Windows.Forms.CheckBox VatcheckBox;
        private System.Windows.Forms.CheckBox BankReconcheckBox;
        private System.Windows.Forms.CheckBox ExcludeQapcheckBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox RemarkstextBox;
        private System.Windows.Forms.LinkLabel FSSettingslinkLabel;
    }
}
