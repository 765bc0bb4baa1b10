namespace Vellaza.Pelnonix.ChartOfAccount.CompanyNames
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
            Infragistics.Win.UltraWinGrid.UltraGridColumn mReportName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mReportName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mReportTinNo = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mReportTinNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mRdo = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mRdo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mRequiredBank = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mRequiredBank");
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
            this.RdotextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.RegisteredAddresstextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.RegisteredZipcodetextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ReportNametextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ReportAddresstextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ReportContactNotextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ReportTinNotextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.CurrencyultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label11 = new System.Windows.Forms.Label();
            this.CmaptextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.DmaptextBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.HmaptextBox = new System.Windows.Forms.TextBox();
            this.RequiredBankcheckBox = new System.Windows.Forms.CheckBox();
            this.AutoApApprovedRrcheckBox = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.HeaderReportpictureBox = new System.Windows.Forms.PictureBox();
            this.label15 = new System.Windows.Forms.Label();
            this.HeaderReport2pictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrencyultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderReportpictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderReport2pictureBox)).BeginInit();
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
            mCode.Width = 80;
            mName.Header.VisiblePosition = 2;
            mName.Header.Caption = "Name";
            mName.Width = 220;
            mReportName.Header.VisiblePosition = 3;
            mReportName.Header.Caption = "Report Name";
            mReportName.Width = 200;
            mReportTinNo.Header.VisiblePosition = 4;
            mReportTinNo.Header.Caption = "TIN";
            mReportTinNo.Width = 110;
            mRdo.Header.VisiblePosition = 5;
            mRdo.Header.Caption = "RDO";
            mRdo.Width = 60;
            mRequiredBank.Header.VisiblePosition = 6;
            mRequiredBank.Header.Caption = "Required Bank";
            mRequiredBank.Width = 90;
            ultraGridBand1.Columns.AddRange(new object[] { mId, mCode, mName, mReportName, mReportTinNo, mRdo, mRequiredBank });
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
            this.label3.Text = "RDO";
            this.panel1.Controls.Add(this.label3);
            this.RdotextBox.Location = new System.Drawing.Point(160, 69);
            this.RdotextBox.Name = "RdotextBox";
            this.RdotextBox.Size = new System.Drawing.Size(320, 21);
            this.RdotextBox.TabIndex = 2;
            this.panel1.Controls.Add(this.RdotextBox);
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 99);
            this.label4.Name = "label4";
            this.label4.Text = "Registered Address";
            this.panel1.Controls.Add(this.label4);
            this.RegisteredAddresstextBox.Location = new System.Drawing.Point(160, 96);
            this.RegisteredAddresstextBox.Name = "RegisteredAddresstextBox";
            this.RegisteredAddresstextBox.Size = new System.Drawing.Size(320, 21);
            this.RegisteredAddresstextBox.TabIndex = 3;
            this.panel1.Controls.Add(this.RegisteredAddresstextBox);
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 126);
            this.label5.Name = "label5";
            this.label5.Text = "Registered Zip Code";
            this.panel1.Controls.Add(this.label5);
            this.RegisteredZipcodetextBox.Location = new System.Drawing.Point(160, 123);
            this.RegisteredZipcodetextBox.Name = "RegisteredZipcodetextBox";
            this.RegisteredZipcodetextBox.Size = new System.Drawing.Size(320, 21);
            this.RegisteredZipcodetextBox.TabIndex = 4;
            this.panel1.Controls.Add(this.RegisteredZipcodetextBox);
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 153);
            this.label6.Name = "label6";
            this.label6.Text = "Report Name";
            this.panel1.Controls.Add(this.label6);
            this.ReportNametextBox.Location = new System.Drawing.Point(160, 150);
            this.ReportNametextBox.Name = "ReportNametextBox";
            this.ReportNametextBox.Size = new System.Drawing.Size(320, 21);
            this.ReportNametextBox.TabIndex = 5;
            this.panel1.Controls.Add(this.ReportNametextBox);
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 180);
            this.label7.Name = "label7";
            this.label7.Text = "Report Address";
            this.panel1.Controls.Add(this.label7);
            this.ReportAddresstextBox.Location = new System.Drawing.Point(160, 177);
            this.ReportAddresstextBox.Name = "ReportAddresstextBox";
            this.ReportAddresstextBox.Size = new System.Drawing.Size(320, 21);
            this.ReportAddresstextBox.TabIndex = 6;
            this.panel1.Controls.Add(this.ReportAddresstextBox);
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 207);
            this.label8.Name = "label8";
            this.label8.Text = "Report Contact No.";
            this.panel1.Controls.Add(this.label8);
            this.ReportContactNotextBox.Location = new System.Drawing.Point(160, 204);
            this.ReportContactNotextBox.Name = "ReportContactNotextBox";
            this.ReportContactNotextBox.Size = new System.Drawing.Size(320, 21);
            this.ReportContactNotextBox.TabIndex = 7;
            this.panel1.Controls.Add(this.ReportContactNotextBox);
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 234);
            this.label9.Name = "label9";
            this.label9.Text = "Report TIN";
            this.panel1.Controls.Add(this.label9);
            this.ReportTinNotextBox.Location = new System.Drawing.Point(160, 231);
            this.ReportTinNotextBox.Name = "ReportTinNotextBox";
            this.ReportTinNotextBox.Size = new System.Drawing.Size(320, 21);
            this.ReportTinNotextBox.TabIndex = 8;
            this.panel1.Controls.Add(this.ReportTinNotextBox);
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 261);
            this.label10.Name = "label10";
            this.label10.Text = "Currency";
            this.panel1.Controls.Add(this.label10);
            this.CurrencyultraCombo.Location = new System.Drawing.Point(160, 258);
            this.CurrencyultraCombo.Name = "CurrencyultraCombo";
            this.CurrencyultraCombo.Size = new System.Drawing.Size(320, 21);
            this.CurrencyultraCombo.TabIndex = 9;
            this.CurrencyultraCombo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.panel1.Controls.Add(this.CurrencyultraCombo);
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 288);
            this.label11.Name = "label11";
            this.label11.Text = "CMAP";
            this.panel1.Controls.Add(this.label11);
            this.CmaptextBox.Location = new System.Drawing.Point(160, 285);
            this.CmaptextBox.Name = "CmaptextBox";
            this.CmaptextBox.Size = new System.Drawing.Size(320, 21);
            this.CmaptextBox.TabIndex = 10;
            this.panel1.Controls.Add(this.CmaptextBox);
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 315);
            this.label12.Name = "label12";
            this.label12.Text = "DMAP";
            this.panel1.Controls.Add(this.label12);
            this.DmaptextBox.Location = new System.Drawing.Point(160, 312);
            this.DmaptextBox.Name = "DmaptextBox";
            this.DmaptextBox.Size = new System.Drawing.Size(320, 21);
            this.DmaptextBox.TabIndex = 11;
            this.panel1.Controls.Add(this.DmaptextBox);
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 342);
            this.label13.Name = "label13";
            this.label13.Text = "HMAP";
            this.panel1.Controls.Add(this.label13);
            this.HmaptextBox.Location = new System.Drawing.Point(160, 339);
            this.HmaptextBox.Name = "HmaptextBox";
            this.HmaptextBox.Size = new System.Drawing.Size(320, 21);
            this.HmaptextBox.TabIndex = 12;
            this.panel1.Controls.Add(this.HmaptextBox);
            this.RequiredBankcheckBox.AutoSize = true;
            this.RequiredBankcheckBox.Location = new System.Drawing.Point(160, 366);
            this.RequiredBankcheckBox.Name = "RequiredBankcheckBox";
            this.RequiredBankcheckBox.Text = "Required Bank";
            this.RequiredBankcheckBox.TabIndex = 13;
            this.panel1.Controls.Add(this.RequiredBankcheckBox);
            this.AutoApApprovedRrcheckBox.AutoSize = true;
            this.AutoApApprovedRrcheckBox.Location = new System.Drawing.Point(310, 366);
            this.AutoApApprovedRrcheckBox.Name = "AutoApApprovedRrcheckBox";
            this.AutoApApprovedRrcheckBox.Text = "AP Auto-approve RR";
            this.AutoApApprovedRrcheckBox.TabIndex = 14;
            this.panel1.Controls.Add(this.AutoApApprovedRrcheckBox);
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(15, 396);
            this.label14.Name = "label14";
            this.label14.Text = "Report Header";
            this.panel1.Controls.Add(this.label14);
            this.HeaderReportpictureBox.Location = new System.Drawing.Point(160, 393);
            this.HeaderReportpictureBox.Name = "HeaderReportpictureBox";
            this.HeaderReportpictureBox.Size = new System.Drawing.Size(320, 60);
            this.HeaderReportpictureBox.TabIndex = 15;
            this.HeaderReportpictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HeaderReportpictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.HeaderReportpictureBox.Click += new System.EventHandler(this.HeaderReportpictureBox_Click);
            this.panel1.Controls.Add(this.HeaderReportpictureBox);
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 462);
            this.label15.Name = "label15";
            this.label15.Text = "Report Header 2";
            this.panel1.Controls.Add(this.label15);
            this.HeaderReport2pictureBox.Location = new System.Drawing.Point(160, 459);
            this.HeaderReport2pictureBox.Name = "HeaderReport2pictureBox";
            this.HeaderReport2pictureBox.Size = new System.Drawing.Size(320, 60);
            this.HeaderReport2pictureBox.TabIndex = 16;
            this.HeaderReport2pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HeaderReport2pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.HeaderReport2pictureBox.Click += new System.EventHandler(this.HeaderReport2pictureBox_Click);
            this.panel1.Controls.Add(this.HeaderReport2pictureBox);
            // 
            // icrudButton1
            // 
            this.icrudButton1.Location = new System.Drawing.Point(160, 531);
            this.icrudButton1.Name = "icrudButton1";
            this.icrudButton1.TabIndex = 17;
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
            this.Text = "Company Names";
            this.Load += new System.EventHandler(this.Default_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrencyultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderReportpictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderReport2pictureBox)).EndInit();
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
        private System.Windows.Forms.TextBox RdotextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox RegisteredAddresstextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox RegisteredZipcodetextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox ReportNametextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox ReportAddresstextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox ReportContactNotextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox ReportTinNotextBox;
        private System.Windows.Forms.Label label10;
        private Infragistics.Win.UltraWinGrid.UltraCombo CurrencyultraCombo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox CmaptextBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox DmaptextBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox HmaptextBox;
        private System.Windows.Forms.CheckBox RequiredBankcheckBox;
        private System.Windows.Forms.CheckBox AutoApApprovedRrcheckBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.PictureBox HeaderReportpictureBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox HeaderReport2pictureBox;
    }
}
