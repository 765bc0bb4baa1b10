namespace Vellaza.Solrenex.Procurement.HistoryTable
{
    partial class TransactionViewer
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn mId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn mNumber = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mNumber");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ProductCode = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mProductCode");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn Title = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mProductName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mQty = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mQty");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn mOnGoing = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mOnGoing");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn mObject = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mUnit");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn mControlAccountsByName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCheckedByName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCreateByName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mPreparedByName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCostCenter = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mProjectByName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mOnInternationalControlAccountsGoing = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mRequestedByName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mDate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDate", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn mDateRequired = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDateRequired", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn mStatus = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mRemarks", 2);
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ReportPreviewbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.ApprovalcheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGrid1
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGrid1.DisplayLayout.Appearance = appearance1;
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            mId.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            appearance2.TextHAlignAsString = "Center";
            mId.CellAppearance = appearance2;
            mId.Format = "N2";
            mId.Header.VisiblePosition = 0;
            mId.Hidden = true;
            mId.RowLayoutColumnInfo.OriginX = 24;
            mId.RowLayoutColumnInfo.OriginY = 0;
            mId.RowLayoutColumnInfo.SpanX = 2;
            mId.RowLayoutColumnInfo.SpanY = 2;
            mNumber.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            appearance3.TextHAlignAsString = "Center";
            mNumber.CellAppearance = appearance3;
            mNumber.Format = "D";
            mNumber.Header.Caption = "P.R No.";
            mNumber.Header.VisiblePosition = 1;
            mNumber.RowLayoutColumnInfo.OriginX = 0;
            mNumber.RowLayoutColumnInfo.OriginY = 0;
            mNumber.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(116, 23);
            mNumber.RowLayoutColumnInfo.SpanX = 2;
            mNumber.RowLayoutColumnInfo.SpanY = 2;
            ProductCode.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            appearance4.TextHAlignAsString = "Center";
            ProductCode.CellAppearance = appearance4;
            ProductCode.Header.Caption = "Item Code";
            ProductCode.Header.VisiblePosition = 2;
            ProductCode.RowLayoutColumnInfo.OriginX = 2;
            ProductCode.RowLayoutColumnInfo.OriginY = 0;
            ProductCode.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(143, 0);
            ProductCode.RowLayoutColumnInfo.SpanX = 2;
            ProductCode.RowLayoutColumnInfo.SpanY = 2;
            Title.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            Title.Header.Caption = "Item Description";
            Title.Header.VisiblePosition = 3;
            Title.RowLayoutColumnInfo.OriginX = 4;
            Title.RowLayoutColumnInfo.OriginY = 0;
            Title.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(269, 0);
            Title.RowLayoutColumnInfo.SpanX = 2;
            Title.RowLayoutColumnInfo.SpanY = 2;
            mQty.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            appearance5.TextHAlignAsString = "Right";
            mQty.CellAppearance = appearance5;
            mQty.Header.Caption = "Requested";
            mQty.Header.VisiblePosition = 4;
            mQty.RowLayoutColumnInfo.OriginX = 8;
            mQty.RowLayoutColumnInfo.OriginY = 0;
            mQty.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(75, 0);
            mQty.RowLayoutColumnInfo.SpanX = 2;
            mQty.RowLayoutColumnInfo.SpanY = 2;
            mOnGoing.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            appearance6.TextHAlignAsString = "Right";
            mOnGoing.CellAppearance = appearance6;
            mOnGoing.Format = "";
            mOnGoing.Header.Caption = "On-going";
            mOnGoing.Header.VisiblePosition = 5;
            mOnGoing.RowLayoutColumnInfo.OriginX = 10;
            mOnGoing.RowLayoutColumnInfo.OriginY = 0;
            mOnGoing.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(72, 0);
            mOnGoing.RowLayoutColumnInfo.SpanX = 2;
            mOnGoing.RowLayoutColumnInfo.SpanY = 2;
            mObject.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            appearance7.TextHAlignAsString = "Center";
            mObject.CellAppearance = appearance7;
            mObject.Format = "";
            mObject.Header.Caption = "Item Unit";
            mObject.Header.VisiblePosition = 6;
            mObject.RowLayoutColumnInfo.OriginX = 12;
            mObject.RowLayoutColumnInfo.OriginY = 0;
            mObject.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(102, 0);
            mObject.RowLayoutColumnInfo.SpanX = 2;
            mObject.RowLayoutColumnInfo.SpanY = 2;
            mControlAccountsByName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            mControlAccountsByName.Header.Caption = "Checked By";
            mControlAccountsByName.Header.VisiblePosition = 7;
            mControlAccountsByName.RowLayoutColumnInfo.OriginX = 18;
            mControlAccountsByName.RowLayoutColumnInfo.OriginY = 0;
            mControlAccountsByName.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(139, 0);
            mControlAccountsByName.RowLayoutColumnInfo.SpanX = 2;
            mControlAccountsByName.RowLayoutColumnInfo.SpanY = 2;
            mCreateByName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            mCreateByName.Header.Caption = "Prepared By";
            mCreateByName.Header.VisiblePosition = 8;
            mCreateByName.RowLayoutColumnInfo.OriginX = 14;
            mCreateByName.RowLayoutColumnInfo.OriginY = 0;
            mCreateByName.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(159, 0);
            mCreateByName.RowLayoutColumnInfo.SpanX = 2;
            mCreateByName.RowLayoutColumnInfo.SpanY = 2;
            mCostCenter.Header.Caption = "Project";
            mCostCenter.Header.VisiblePosition = 9;
            mCostCenter.RowLayoutColumnInfo.OriginX = 6;
            mCostCenter.RowLayoutColumnInfo.OriginY = 0;
            mCostCenter.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(168, 0);
            mCostCenter.RowLayoutColumnInfo.SpanX = 2;
            mCostCenter.RowLayoutColumnInfo.SpanY = 2;
            mOnInternationalControlAccountsGoing.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            mOnInternationalControlAccountsGoing.Header.Caption = "Requested By";
            mOnInternationalControlAccountsGoing.Header.VisiblePosition = 13;
            mOnInternationalControlAccountsGoing.RowLayoutColumnInfo.OriginX = 16;
            mOnInternationalControlAccountsGoing.RowLayoutColumnInfo.OriginY = 0;
            mOnInternationalControlAccountsGoing.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(149, 0);
            mOnInternationalControlAccountsGoing.RowLayoutColumnInfo.SpanX = 2;
            mOnInternationalControlAccountsGoing.RowLayoutColumnInfo.SpanY = 2;
            mDate.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            mDate.Header.VisiblePosition = 10;
            mDate.Hidden = true;
            mDate.RowLayoutColumnInfo.OriginX = 16;
            mDate.RowLayoutColumnInfo.OriginY = 0;
            mDate.RowLayoutColumnInfo.SpanX = 2;
            mDate.RowLayoutColumnInfo.SpanY = 2;
            mDateRequired.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            mDateRequired.Header.VisiblePosition = 11;
            mDateRequired.Hidden = true;
            mDateRequired.RowLayoutColumnInfo.OriginX = 18;
            mDateRequired.RowLayoutColumnInfo.OriginY = 0;
            mDateRequired.RowLayoutColumnInfo.SpanX = 2;
            mDateRequired.RowLayoutColumnInfo.SpanY = 2;
            mStatus.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            mStatus.Header.VisiblePosition = 12;
            mStatus.Hidden = true;
            mStatus.RowLayoutColumnInfo.OriginX = 20;
            mStatus.RowLayoutColumnInfo.OriginY = 0;
            mStatus.RowLayoutColumnInfo.SpanX = 2;
            mStatus.RowLayoutColumnInfo.SpanY = 2;
            ultraGridBand2.Columns.AddRange(new object[] {
            mId,
            mNumber,
            ProductCode,
            Title,
            mQty,
            mOnGoing,
            mObject,
            mControlAccountsByName,
            mCreateByName,
            mCostCenter,
            mOnInternationalControlAccountsGoing,
            mDate,
            mDateRequired,
            mStatus});
            ultraGridBand2.UseRowLayout = true;
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ultraGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance16.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance16.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid1.DisplayLayout.GroupByBox.Appearance = appearance16;
            appearance17.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance17;
            this.ultraGrid1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid1.DisplayLayout.GroupByBox.Hidden = true;
            appearance18.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance18.BackColor2 = System.Drawing.SystemColors.Control;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance18.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid1.DisplayLayout.GroupByBox.PromptAppearance = appearance18;
            this.ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGrid1.DisplayLayout.Override.ActiveCellAppearance = appearance19;
            appearance20.BackColor = System.Drawing.SystemColors.Highlight;
            appearance20.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGrid1.DisplayLayout.Override.ActiveRowAppearance = appearance20;
            this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance21;
            appearance22.BorderColor = System.Drawing.Color.Silver;
            appearance22.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGrid1.DisplayLayout.Override.CellAppearance = appearance22;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGrid1.DisplayLayout.Override.CellPadding = 0;
            this.ultraGrid1.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
            this.ultraGrid1.DisplayLayout.Override.FilterOperatorDefaultValue = Infragistics.Win.UltraWinGrid.FilterOperatorDefaultValue.Contains;
            this.ultraGrid1.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance23.BackColor = System.Drawing.SystemColors.Control;
            appearance23.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance23.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance23.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid1.DisplayLayout.Override.GroupByRowAppearance = appearance23;
            appearance24.TextHAlignAsString = "Left";
            this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance24;
            this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            appearance25.BorderColor = System.Drawing.Color.Silver;
            this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance25;
            this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance26.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance26;
            this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid1.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGrid1.Location = new System.Drawing.Point(0, 35);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(1110, 497);
            this.ultraGrid1.TabIndex = 128;
            this.ultraGrid1.Text = "ultraGrid1";
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            // 
            // ReportPreviewbutton
            // 
            this.ReportPreviewbutton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(97)))), ((int)(((byte)(161)))));
            this.ReportPreviewbutton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ReportPreviewbutton.FlatAppearance.BorderSize = 0;
            this.ReportPreviewbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ReportPreviewbutton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReportPreviewbutton.ForeColor = System.Drawing.Color.White;
            this.ReportPreviewbutton.Location = new System.Drawing.Point(0, 532);
            this.ReportPreviewbutton.Name = "ReportPreviewbutton";
            this.ReportPreviewbutton.Size = new System.Drawing.Size(1110, 31);
            this.ReportPreviewbutton.TabIndex = 130;
            this.ReportPreviewbutton.Text = "Report Viewer";
            this.ReportPreviewbutton.UseVisualStyleBackColor = false;
            this.ReportPreviewbutton.Click += new System.EventHandler(this.ReportPreviewbutton_Click);
            // 
            // ApprovalcheckBox
            // 
            this.ApprovalcheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ApprovalcheckBox.AutoSize = true;
            this.ApprovalcheckBox.Checked = true;
            this.ApprovalcheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ApprovalcheckBox.Location = new System.Drawing.Point(12, 12);
            this.ApprovalcheckBox.Name = "ApprovalcheckBox";
            this.ApprovalcheckBox.Size = new System.Drawing.Size(151, 17);
            this.ApprovalcheckBox.TabIndex = 131;
            this.ApprovalcheckBox.Text = "View PR for Approval Only";
            this.ApprovalcheckBox.UseVisualStyleBackColor = true;
            this.ApprovalcheckBox.CheckedChanged += new System.EventHandler(this.ApprovalcheckBox_CheckedChanged);
            // 
            // TransactionViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1110, 563);
            this.Controls.Add(this.ApprovalcheckBox);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.ReportPreviewbutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransactionViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transaction Viewer";
            this.Activated += new System.EventHandler(this.DataTable_EnterFocused);
            this.Load += new System.EventHandler(this.TransactionViewer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton ReportPreviewbutton;
        private System.Windows.Forms.CheckBox ApprovalcheckBox;
    }
}
