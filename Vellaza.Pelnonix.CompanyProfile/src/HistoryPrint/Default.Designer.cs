namespace Vellaza.Pelnonix.CompanyProfile.HistoryPrint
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
            Infragistics.Win.UltraWinGrid.UltraGridColumn mReportName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mReportName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mPrintBy = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mPrintBy");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mDateCreated = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDateCreated");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mFilterStartDate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mFilterStartDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mFilterEndDate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mFilterEndDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mRemarks = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mRemarks");
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pagingControl1 = new Vellaza.Pelnonix.Controls.Paging();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGrid1
            // 
            mId.Header.VisiblePosition = 0;
            mId.Hidden = true;
            mReportName.Header.VisiblePosition = 1;
            mReportName.Header.Caption = "Report Name";
            mReportName.Width = 220;
            mPrintBy.Header.VisiblePosition = 2;
            mPrintBy.Header.Caption = "Printed By";
            mPrintBy.Width = 160;
            mDateCreated.Header.VisiblePosition = 3;
            mDateCreated.Header.Caption = "Date Printed";
            mDateCreated.Width = 130;
            mFilterStartDate.Header.VisiblePosition = 4;
            mFilterStartDate.Header.Caption = "Period From";
            mFilterStartDate.Width = 90;
            mFilterEndDate.Header.VisiblePosition = 5;
            mFilterEndDate.Header.Caption = "Period To";
            mFilterEndDate.Width = 90;
            mRemarks.Header.VisiblePosition = 6;
            mRemarks.Header.Caption = "Remarks";
            mDateCreated.Format = "MM/dd/yyyy hh:mm tt";
            mFilterStartDate.Format = "MM/dd/yyyy";
            mFilterEndDate.Format = "MM/dd/yyyy";
            ultraGridBand1.Columns.AddRange(new object[] { mId, mReportName, mPrintBy, mDateCreated, mFilterStartDate, mFilterEndDate, mRemarks });
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(900, 494);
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
            this.pagingControl1.Size = new System.Drawing.Size(900, 26);
            this.pagingControl1.TabIndex = 1;
            this.pagingControl1._FillGrid += new System.EventHandler(this.pagingControl1__FillGrid);
            this.pagingControl1._FirstRecord += new System.EventHandler(this.pagingControl1__FirstRecord);
            this.pagingControl1._PreviousRecord += new System.EventHandler(this.pagingControl1__PreviousRecord);
            this.pagingControl1._NextRecord += new System.EventHandler(this.pagingControl1__NextRecord);
            this.pagingControl1._LastRecord += new System.EventHandler(this.pagingControl1__LastRecord);
            // 
            // Default
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 520);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.pagingControl1);
            this.Name = "Default";
            this.Text = "History Print";
            this.Load += new System.EventHandler(this.Default_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private Vellaza.Pelnonix.Controls.Paging pagingControl1;
    }
}
