namespace Vellaza.Pelnonix.CompanyProfile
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
            Infragistics.Win.UltraWinGrid.UltraGridColumn mId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mAddress = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAddress");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mReportsHeaderName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mReportsHeaderName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mFaxNo = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mFaxNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mRemarks = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mRemarks");
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pagingControl1 = new Vellaza.Pelnonix.Controls.Paging();
            this.leftArrow1 = new Vellaza.Pelnonix.Controls.LeftArrow();
            this.rightArrow1 = new Vellaza.Pelnonix.Controls.RightArrow();
            this.panel1 = new System.Windows.Forms.Panel();
            this.icrudButton1 = new Vellaza.Pelnonix.Controls.ICRUDButton();
            this.Idlabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.NametextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.AddresstextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.FaxNotextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ReportsHeaderNametextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ReportsHeaderAddresstextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ReportsHeaderContacttextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ReportsHeaderInitialstextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.PassCodetextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.PassCode2textBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.DayAlterationtextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.RemarkstextBox = new System.Windows.Forms.TextBox();
            this.ConnectedInvcheckBox = new System.Windows.Forms.CheckBox();
            this.ConInvcheckBox = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.ReportLogopictureBox = new System.Windows.Forms.PictureBox();
            this.label13 = new System.Windows.Forms.Label();
            this.BackgroundLogopictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportLogopictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackgroundLogopictureBox)).BeginInit();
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
            mName.Header.VisiblePosition = 1;
            mName.Header.Caption = "Name";
            mName.Width = 200;
            mAddress.Header.VisiblePosition = 2;
            mAddress.Header.Caption = "Address";
            mAddress.Width = 200;
            mReportsHeaderName.Header.VisiblePosition = 3;
            mReportsHeaderName.Header.Caption = "Report Header Name";
            mReportsHeaderName.Width = 180;
            mFaxNo.Header.VisiblePosition = 4;
            mFaxNo.Header.Caption = "Fax No.";
            mFaxNo.Width = 100;
            mRemarks.Header.VisiblePosition = 5;
            mRemarks.Header.Caption = "Remarks";
            ultraGridBand1.Columns.AddRange(new object[] { mId, mName, mAddress, mReportsHeaderName, mFaxNo, mRemarks });
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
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
            this.leftArrow1.Name = "leftArrow1";
            this.leftArrow1.Size = new System.Drawing.Size(20, 534);
            this.leftArrow1.TabIndex = 2;
            this.leftArrow1._ExpandPanel += new System.EventHandler(this.leftArrow1__ExpandPanel);
            // 
            // rightArrow1
            // 
            this.rightArrow1.Dock = System.Windows.Forms.DockStyle.Left;
            this.rightArrow1.Name = "rightArrow1";
            this.rightArrow1.Size = new System.Drawing.Size(20, 560);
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
            this.label1.Text = "Name";
            this.panel1.Controls.Add(this.label1);
            this.NametextBox.Location = new System.Drawing.Point(160, 15);
            this.NametextBox.Name = "NametextBox";
            this.NametextBox.Size = new System.Drawing.Size(320, 21);
            this.NametextBox.TabIndex = 0;
            this.panel1.Controls.Add(this.NametextBox);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 45);
            this.label2.Name = "label2";
            this.label2.Text = "Address";
            this.panel1.Controls.Add(this.label2);
            this.AddresstextBox.Location = new System.Drawing.Point(160, 42);
            this.AddresstextBox.Name = "AddresstextBox";
            this.AddresstextBox.Size = new System.Drawing.Size(320, 21);
            this.AddresstextBox.TabIndex = 1;
            this.panel1.Controls.Add(this.AddresstextBox);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 72);
            this.label3.Name = "label3";
            this.label3.Text = "Fax No.";
            this.panel1.Controls.Add(this.label3);
            this.FaxNotextBox.Location = new System.Drawing.Point(160, 69);
            this.FaxNotextBox.Name = "FaxNotextBox";
            this.FaxNotextBox.Size = new System.Drawing.Size(320, 21);
            this.FaxNotextBox.TabIndex = 2;
            this.panel1.Controls.Add(this.FaxNotextBox);
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 99);
            this.label4.Name = "label4";
            this.label4.Text = "Report Header Name";
            this.panel1.Controls.Add(this.label4);
            this.ReportsHeaderNametextBox.Location = new System.Drawing.Point(160, 96);
            this.ReportsHeaderNametextBox.Name = "ReportsHeaderNametextBox";
            this.ReportsHeaderNametextBox.Size = new System.Drawing.Size(320, 21);
            this.ReportsHeaderNametextBox.TabIndex = 3;
            this.panel1.Controls.Add(this.ReportsHeaderNametextBox);
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 126);
            this.label5.Name = "label5";
            this.label5.Text = "Report Header Address";
            this.panel1.Controls.Add(this.label5);
            this.ReportsHeaderAddresstextBox.Location = new System.Drawing.Point(160, 123);
            this.ReportsHeaderAddresstextBox.Name = "ReportsHeaderAddresstextBox";
            this.ReportsHeaderAddresstextBox.Size = new System.Drawing.Size(320, 21);
            this.ReportsHeaderAddresstextBox.TabIndex = 4;
            this.panel1.Controls.Add(this.ReportsHeaderAddresstextBox);
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 153);
            this.label6.Name = "label6";
            this.label6.Text = "Report Header Contact";
            this.panel1.Controls.Add(this.label6);
            this.ReportsHeaderContacttextBox.Location = new System.Drawing.Point(160, 150);
            this.ReportsHeaderContacttextBox.Name = "ReportsHeaderContacttextBox";
            this.ReportsHeaderContacttextBox.Size = new System.Drawing.Size(320, 21);
            this.ReportsHeaderContacttextBox.TabIndex = 5;
            this.panel1.Controls.Add(this.ReportsHeaderContacttextBox);
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 180);
            this.label7.Name = "label7";
            this.label7.Text = "Report Header Initials";
            this.panel1.Controls.Add(this.label7);
            this.ReportsHeaderInitialstextBox.Location = new System.Drawing.Point(160, 177);
            this.ReportsHeaderInitialstextBox.Name = "ReportsHeaderInitialstextBox";
            this.ReportsHeaderInitialstextBox.Size = new System.Drawing.Size(320, 21);
            this.ReportsHeaderInitialstextBox.TabIndex = 6;
            this.panel1.Controls.Add(this.ReportsHeaderInitialstextBox);
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 207);
            this.label8.Name = "label8";
            this.label8.Text = "Pass Code";
            this.panel1.Controls.Add(this.label8);
            this.PassCodetextBox.Location = new System.Drawing.Point(160, 204);
            this.PassCodetextBox.Name = "PassCodetextBox";
            this.PassCodetextBox.Size = new System.Drawing.Size(320, 21);
            this.PassCodetextBox.TabIndex = 7;
            this.PassCodetextBox.UseSystemPasswordChar = true;
            this.panel1.Controls.Add(this.PassCodetextBox);
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 234);
            this.label9.Name = "label9";
            this.label9.Text = "Pass Code 2";
            this.panel1.Controls.Add(this.label9);
            this.PassCode2textBox.Location = new System.Drawing.Point(160, 231);
            this.PassCode2textBox.Name = "PassCode2textBox";
            this.PassCode2textBox.Size = new System.Drawing.Size(320, 21);
            this.PassCode2textBox.TabIndex = 8;
            this.PassCode2textBox.UseSystemPasswordChar = true;
            this.panel1.Controls.Add(this.PassCode2textBox);
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 261);
            this.label10.Name = "label10";
            this.label10.Text = "Day Alteration";
            this.panel1.Controls.Add(this.label10);
            this.DayAlterationtextBox.Location = new System.Drawing.Point(160, 258);
            this.DayAlterationtextBox.Name = "DayAlterationtextBox";
            this.DayAlterationtextBox.Size = new System.Drawing.Size(100, 21);
            this.DayAlterationtextBox.TabIndex = 9;
            this.DayAlterationtextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DayAlterationtextBox_KeyPress);
            this.panel1.Controls.Add(this.DayAlterationtextBox);
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 288);
            this.label11.Name = "label11";
            this.label11.Text = "Remarks";
            this.panel1.Controls.Add(this.label11);
            this.RemarkstextBox.Location = new System.Drawing.Point(160, 285);
            this.RemarkstextBox.Name = "RemarkstextBox";
            this.RemarkstextBox.Size = new System.Drawing.Size(320, 21);
            this.RemarkstextBox.TabIndex = 10;
            this.panel1.Controls.Add(this.RemarkstextBox);
            this.ConnectedInvcheckBox.AutoSize = true;
            this.ConnectedInvcheckBox.Location = new System.Drawing.Point(160, 312);
            this.ConnectedInvcheckBox.Name = "ConnectedInvcheckBox";
            this.ConnectedInvcheckBox.Text = "Connected Inventory";
            this.ConnectedInvcheckBox.TabIndex = 11;
            this.panel1.Controls.Add(this.ConnectedInvcheckBox);
            this.ConInvcheckBox.AutoSize = true;
            this.ConInvcheckBox.Location = new System.Drawing.Point(310, 312);
            this.ConInvcheckBox.Name = "ConInvcheckBox";
            this.ConInvcheckBox.Text = "Con. Inventory";
            this.ConInvcheckBox.TabIndex = 12;
            this.panel1.Controls.Add(this.ConInvcheckBox);
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 345);
            this.label12.Name = "label12";
            this.label12.Text = "Report Logo";
            this.panel1.Controls.Add(this.label12);
            this.ReportLogopictureBox.Location = new System.Drawing.Point(160, 342);
            this.ReportLogopictureBox.Name = "ReportLogopictureBox";
            this.ReportLogopictureBox.Size = new System.Drawing.Size(320, 60);
            this.ReportLogopictureBox.TabIndex = 13;
            this.ReportLogopictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ReportLogopictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ReportLogopictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ReportLogopictureBox.Click += new System.EventHandler(this.ReportLogopictureBox_Click);
            this.panel1.Controls.Add(this.ReportLogopictureBox);
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 411);
            this.label13.Name = "label13";
            this.label13.Text = "Background Logo";
            this.panel1.Controls.Add(this.label13);
            this.BackgroundLogopictureBox.Location = new System.Drawing.Point(160, 408);
            this.BackgroundLogopictureBox.Name = "BackgroundLogopictureBox";
            this.BackgroundLogopictureBox.Size = new System.Drawing.Size(320, 60);
            this.BackgroundLogopictureBox.TabIndex = 14;
            this.BackgroundLogopictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BackgroundLogopictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.BackgroundLogopictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BackgroundLogopictureBox.Click += new System.EventHandler(this.BackgroundLogopictureBox_Click);
            this.panel1.Controls.Add(this.BackgroundLogopictureBox);
            // 
            // icrudButton1
            // 
            this.icrudButton1.Location = new System.Drawing.Point(160, 480);
            this.icrudButton1.Name = "icrudButton1";
            this.icrudButton1.Size = new System.Drawing.Size(162, 29);
            this.icrudButton1.TabIndex = 15;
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
            this.Text = "Company Profile";
            this.Load += new System.EventHandler(this.Default_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportLogopictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackgroundLogopictureBox)).EndInit();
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
        private System.Windows.Forms.TextBox NametextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox AddresstextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox FaxNotextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox ReportsHeaderNametextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox ReportsHeaderAddresstextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox ReportsHeaderContacttextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox ReportsHeaderInitialstextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox PassCodetextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox PassCode2textBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox DayAlterationtextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox RemarkstextBox;
        private System.Windows.Forms.CheckBox ConnectedInvcheckBox;
        private System.Windows.Forms.CheckBox ConInvcheckBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.PictureBox ReportLogopictureBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.PictureBox BackgroundLogopictureBox;
    }
}
