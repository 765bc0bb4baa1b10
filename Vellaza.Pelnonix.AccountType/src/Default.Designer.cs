namespace Vellaza.Pelnonix.AccountType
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
            Infragistics.Win.UltraWinGrid.UltraGridColumn mName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mNormalBalanceName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mNormalBalanceName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mGetPreviousMonth = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mGetPreviousMonth");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mSortBy = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mSortBy");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mRemarks = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mRemarks");
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pagingControl1 = new Vellaza.Pelnonix.Controls.Paging();
            this.leftArrow1 = new Vellaza.Pelnonix.Controls.LeftArrow();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Idlabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.NametextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.DebitradioButton = new System.Windows.Forms.RadioButton();
            this.CreditradioButton = new System.Windows.Forms.RadioButton();
            this.GetPreviousMonthcheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SortBytextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.RemarkstextBox = new System.Windows.Forms.TextBox();
            this.icrudButton1 = new Vellaza.Pelnonix.Controls.ICRUDButton();
            this.rightArrow1 = new Vellaza.Pelnonix.Controls.RightArrow();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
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
            mName.Header.Caption = "Name";
            mName.Header.VisiblePosition = 1;
            mName.Width = 200;
            mNormalBalanceName.Header.Caption = "Normal Balance";
            mNormalBalanceName.Header.VisiblePosition = 2;
            mNormalBalanceName.Width = 110;
            mGetPreviousMonth.Header.Caption = "Get Previous Month";
            mGetPreviousMonth.Header.VisiblePosition = 3;
            mGetPreviousMonth.Width = 120;
            mSortBy.Header.Caption = "Sort";
            mSortBy.Header.VisiblePosition = 4;
            mSortBy.Width = 60;
            mRemarks.Header.Caption = "Remarks";
            mRemarks.Header.VisiblePosition = 5;
            ultraGridBand1.Columns.AddRange(new object[] {
            mId,
            mName,
            mNormalBalanceName,
            mGetPreviousMonth,
            mSortBy,
            mRemarks});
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
            this.panel1.Controls.Add(this.NametextBox);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.DebitradioButton);
            this.panel1.Controls.Add(this.CreditradioButton);
            this.panel1.Controls.Add(this.GetPreviousMonthcheckBox);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.SortBytextBox);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.RemarkstextBox);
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
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // NametextBox
            // 
            this.NametextBox.Location = new System.Drawing.Point(130, 12);
            this.NametextBox.Name = "NametextBox";
            this.NametextBox.Size = new System.Drawing.Size(300, 20);
            this.NametextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Normal Balance";
            // 
            // DebitradioButton
            // 
            this.DebitradioButton.AutoSize = true;
            this.DebitradioButton.Location = new System.Drawing.Point(130, 43);
            this.DebitradioButton.Name = "DebitradioButton";
            this.DebitradioButton.Size = new System.Drawing.Size(50, 17);
            this.DebitradioButton.TabIndex = 3;
            this.DebitradioButton.Text = "Debit";
            this.DebitradioButton.UseVisualStyleBackColor = true;
            // 
            // CreditradioButton
            // 
            this.CreditradioButton.AutoSize = true;
            this.CreditradioButton.Location = new System.Drawing.Point(200, 43);
            this.CreditradioButton.Name = "CreditradioButton";
            this.CreditradioButton.Size = new System.Drawing.Size(52, 17);
            this.CreditradioButton.TabIndex = 4;
            this.CreditradioButton.Text = "Credit";
            this.CreditradioButton.UseVisualStyleBackColor = true;
            // 
            // GetPreviousMonthcheckBox
            // 
            this.GetPreviousMonthcheckBox.AutoSize = true;
            this.GetPreviousMonthcheckBox.Location = new System.Drawing.Point(130, 72);
            this.GetPreviousMonthcheckBox.Name = "GetPreviousMonthcheckBox";
            this.GetPreviousMonthcheckBox.Size = new System.Drawing.Size(120, 17);
            this.GetPreviousMonthcheckBox.TabIndex = 5;
            this.GetPreviousMonthcheckBox.Text = "Get Previous Month";
            this.GetPreviousMonthcheckBox.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Sort";
            // 
            // SortBytextBox
            // 
            this.SortBytextBox.Location = new System.Drawing.Point(130, 99);
            this.SortBytextBox.Name = "SortBytextBox";
            this.SortBytextBox.Size = new System.Drawing.Size(80, 20);
            this.SortBytextBox.TabIndex = 7;
            this.SortBytextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SortBytextBox_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 132);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Remarks";
            // 
            // RemarkstextBox
            // 
            this.RemarkstextBox.Location = new System.Drawing.Point(130, 129);
            this.RemarkstextBox.Multiline = true;
            this.RemarkstextBox.Name = "RemarkstextBox";
            this.RemarkstextBox.Size = new System.Drawing.Size(300, 60);
            this.RemarkstextBox.TabIndex = 9;
            // 
            // icrudButton1
            // 
            this.icrudButton1.Location = new System.Drawing.Point(127, 200);
            this.icrudButton1.Name = "icrudButton1";
            this.icrudButton1.Size = new System.Drawing.Size(162, 29);
            this.icrudButton1.TabIndex = 10;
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
            this.Text = "Account Type";
            this.Load += new System.EventHandler(this.Default_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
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
        private Vellaza.Pelnonix.Controls.ICRUDButton icrudButton1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label Idlabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox NametextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton DebitradioButton;
        private System.Windows.Forms.RadioButton CreditradioButton;
        private System.Windows.Forms.CheckBox GetPreviousMonthcheckBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox SortBytextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox RemarkstextBox;
    }
}
