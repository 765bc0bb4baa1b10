namespace Vellaza.Pelnonix.BIRPrefixNo.DefaultModuleSettings
{
    partial class Default
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn mId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mModuleType = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mModuleType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCompanyNamesIdName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCompanyNamesIdName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mBranchIdName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mBranchIdName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mPaymentTypeIdName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mPaymentTypeIdName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mPayeeAccountIdName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mPayeeAccountIdName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mVatableIdName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mVatableIdName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mEwtAccountIdName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mEwtAccountIdName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mEwtRate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mEwtRate");
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pagingControl1 = new Vellaza.Pelnonix.Controls.Paging();
            this.leftArrow1 = new Vellaza.Pelnonix.Controls.LeftArrow();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Idlabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ModuleTypeultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label2 = new System.Windows.Forms.Label();
            this.CompanyultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.BranchultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.PaymentTypeultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label5 = new System.Windows.Forms.Label();
            this.PayeeAccountultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label6 = new System.Windows.Forms.Label();
            this.VatableultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label7 = new System.Windows.Forms.Label();
            this.EwtAccountultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label8 = new System.Windows.Forms.Label();
            this.EwtRatetextBox = new System.Windows.Forms.TextBox();
            this.icrudButton1 = new Vellaza.Pelnonix.Controls.ICRUDButton();
            this.rightArrow1 = new Vellaza.Pelnonix.Controls.RightArrow();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleTypeultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BranchultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PaymentTypeultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PayeeAccountultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VatableultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EwtAccountultraCombo)).BeginInit();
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
            this.splitContainer1.Size = new System.Drawing.Size(900, 520);
            this.splitContainer1.SplitterDistance = 450;
            this.splitContainer1.TabIndex = 0;
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            mId.Hidden = true;
            mId.Header.VisiblePosition = 0;
            mModuleType.Header.Caption = "Module Type";
            mModuleType.Header.VisiblePosition = 1;
            mModuleType.Width = 80;
            mCompanyNamesIdName.Header.Caption = "Company";
            mCompanyNamesIdName.Header.VisiblePosition = 2;
            mCompanyNamesIdName.Width = 120;
            mBranchIdName.Header.Caption = "Branch";
            mBranchIdName.Header.VisiblePosition = 3;
            mBranchIdName.Width = 100;
            mPaymentTypeIdName.Header.Caption = "Payment Type";
            mPaymentTypeIdName.Header.VisiblePosition = 4;
            mPaymentTypeIdName.Width = 100;
            mPayeeAccountIdName.Header.Caption = "Payee Account";
            mPayeeAccountIdName.Header.VisiblePosition = 5;
            mPayeeAccountIdName.Width = 130;
            mVatableIdName.Header.Caption = "Vatable";
            mVatableIdName.Header.VisiblePosition = 6;
            mVatableIdName.Width = 130;
            mEwtAccountIdName.Header.Caption = "EWT Account";
            mEwtAccountIdName.Header.VisiblePosition = 7;
            mEwtAccountIdName.Width = 130;
            mEwtRate.Header.Caption = "EWT Rate";
            mEwtRate.Header.VisiblePosition = 8;
            ultraGridBand1.Columns.AddRange(new object[] {
            mId,
            mModuleType,
            mCompanyNamesIdName,
            mBranchIdName,
            mPaymentTypeIdName,
            mPayeeAccountIdName,
            mVatableIdName,
            mEwtAccountIdName,
            mEwtRate});
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(430, 494);
            this.ultraGrid1.TabIndex = 0;
            this.ultraGrid1.Text = "ultraGrid1";
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ultraGrid1.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid1_DoubleClickRow);
            this.ultraGrid1.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ultraGrid1_BeforeRowsDeleted);
            // 
            // pagingControl1
            // 
            this.pagingControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pagingControl1.Location = new System.Drawing.Point(0, 494);
            this.pagingControl1.Name = "pagingControl1";
            this.pagingControl1.Size = new System.Drawing.Size(450, 26);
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
            this.leftArrow1.Location = new System.Drawing.Point(430, 0);
            this.leftArrow1.Name = "leftArrow1";
            this.leftArrow1.Size = new System.Drawing.Size(20, 494);
            this.leftArrow1.TabIndex = 2;
            this.leftArrow1._ExpandPanel += new System.EventHandler(this.leftArrow1__ExpandPanel);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Idlabel);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.ModuleTypeultraCombo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.CompanyultraCombo);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.BranchultraCombo);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.PaymentTypeultraCombo);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.PayeeAccountultraCombo);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.VatableultraCombo);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.EwtAccountultraCombo);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.EwtRatetextBox);
            this.panel1.Controls.Add(this.icrudButton1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(20, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(426, 520);
            this.panel1.TabIndex = 0;
            // 
            // Idlabel
            // 
            this.Idlabel.AutoSize = true;
            this.Idlabel.Location = new System.Drawing.Point(440, 15);
            this.Idlabel.Name = "Idlabel";
            this.Idlabel.Size = new System.Drawing.Size(13, 13);
            this.Idlabel.TabIndex = 99;
            this.Idlabel.Tag = "id";
            this.Idlabel.Text = "0";
            this.Idlabel.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Module Type";
            // 
            // ModuleTypeultraCombo
            // 
            this.ModuleTypeultraCombo.Location = new System.Drawing.Point(130, 12);
            this.ModuleTypeultraCombo.Name = "ModuleTypeultraCombo";
            this.ModuleTypeultraCombo.Size = new System.Drawing.Size(200, 21);
            this.ModuleTypeultraCombo.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Company";
            // 
            // CompanyultraCombo
            // 
            this.CompanyultraCombo.Location = new System.Drawing.Point(130, 42);
            this.CompanyultraCombo.Name = "CompanyultraCombo";
            this.CompanyultraCombo.Size = new System.Drawing.Size(260, 21);
            this.CompanyultraCombo.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Branch";
            // 
            // BranchultraCombo
            // 
            this.BranchultraCombo.Location = new System.Drawing.Point(130, 72);
            this.BranchultraCombo.Name = "BranchultraCombo";
            this.BranchultraCombo.Size = new System.Drawing.Size(260, 21);
            this.BranchultraCombo.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 105);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Payment Type";
            // 
            // PaymentTypeultraCombo
            // 
            this.PaymentTypeultraCombo.Location = new System.Drawing.Point(130, 102);
            this.PaymentTypeultraCombo.Name = "PaymentTypeultraCombo";
            this.PaymentTypeultraCombo.Size = new System.Drawing.Size(260, 21);
            this.PaymentTypeultraCombo.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 135);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Payee Account";
            // 
            // PayeeAccountultraCombo
            // 
            this.PayeeAccountultraCombo.Location = new System.Drawing.Point(130, 132);
            this.PayeeAccountultraCombo.Name = "PayeeAccountultraCombo";
            this.PayeeAccountultraCombo.Size = new System.Drawing.Size(260, 21);
            this.PayeeAccountultraCombo.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 165);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Vatable Account";
            // 
            // VatableultraCombo
            // 
            this.VatableultraCombo.Location = new System.Drawing.Point(130, 162);
            this.VatableultraCombo.Name = "VatableultraCombo";
            this.VatableultraCombo.Size = new System.Drawing.Size(260, 21);
            this.VatableultraCombo.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 195);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "EWT Account";
            // 
            // EwtAccountultraCombo
            // 
            this.EwtAccountultraCombo.Location = new System.Drawing.Point(130, 192);
            this.EwtAccountultraCombo.Name = "EwtAccountultraCombo";
            this.EwtAccountultraCombo.Size = new System.Drawing.Size(260, 21);
            this.EwtAccountultraCombo.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 225);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "EWT Rate";
            // 
            // EwtRatetextBox
            // 
            this.EwtRatetextBox.Location = new System.Drawing.Point(130, 222);
            this.EwtRatetextBox.Name = "EwtRatetextBox";
            this.EwtRatetextBox.Size = new System.Drawing.Size(60, 20);
            this.EwtRatetextBox.TabIndex = 15;
            this.EwtRatetextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EwtRatetextBox_KeyPress);
            // 
            // icrudButton1
            // 
            this.icrudButton1.Location = new System.Drawing.Point(127, 260);
            this.icrudButton1.Name = "icrudButton1";
            this.icrudButton1.Size = new System.Drawing.Size(162, 29);
            this.icrudButton1.TabIndex = 16;
            this.icrudButton1._SaveRecord += new System.EventHandler(this.icrudButton1__SaveRecord);
            this.icrudButton1._CancelTransaction += new System.EventHandler(this.icrudButton1__CancelTransaction);
            // 
            // rightArrow1
            // 
            this.rightArrow1.Dock = System.Windows.Forms.DockStyle.Left;
            this.rightArrow1.Location = new System.Drawing.Point(0, 0);
            this.rightArrow1.Name = "rightArrow1";
            this.rightArrow1.Size = new System.Drawing.Size(20, 520);
            this.rightArrow1.TabIndex = 1;
            this.rightArrow1._HidePanel += new System.EventHandler(this.rightArrow1__HidePanel);
            // 
            // Default
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 520);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Default";
            this.Text = "Default Module Settings";
            this.Load += new System.EventHandler(this.Default_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleTypeultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BranchultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PaymentTypeultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PayeeAccountultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VatableultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EwtAccountultraCombo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private Vellaza.Pelnonix.Controls.Paging pagingControl1;
        private Vellaza.Pelnonix.Controls.LeftArrow leftArrow1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label Idlabel;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinGrid.UltraCombo ModuleTypeultraCombo;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinGrid.UltraCombo CompanyultraCombo;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinGrid.UltraCombo BranchultraCombo;
        private System.Windows.Forms.Label label4;
        private Infragistics.Win.UltraWinGrid.UltraCombo PaymentTypeultraCombo;
        private System.Windows.Forms.Label label5;
        private Infragistics.Win.UltraWinGrid.UltraCombo PayeeAccountultraCombo;
        private System.Windows.Forms.Label label6;
        private Infragistics.Win.UltraWinGrid.UltraCombo VatableultraCombo;
        private System.Windows.Forms.Label label7;
        private Infragistics.Win.UltraWinGrid.UltraCombo EwtAccountultraCombo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox EwtRatetextBox;
        private Vellaza.Pelnonix.Controls.ICRUDButton icrudButton1;
        private Vellaza.Pelnonix.Controls.RightArrow rightArrow1;
    }
}
