namespace Vellaza.Pelnonix.ChartOfAccount
{
    partial class FSSettings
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
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ICD", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn mModulePrefix = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mModulePrefix");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mDocTypeName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDocTypeName");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ICD", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn mId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCode = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mAccountTypeName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountTypeName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mAccountClassificationName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountClassificationName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mAccountGroupName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountGroupName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mAccountTypeNormalBalance = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountTypeNormalBalance");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mMainAccountCode = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mMainAccountCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mAccountCategoryName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountCategoryName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mIsPayable = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mIsPayable");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mClosingAccountIdName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mClosingAccountIdName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mSelect = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mSelect");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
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
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ICD", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn mID1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mFsSettings = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mFsSettings");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mTitleName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mTitleName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mClassificationName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mClassificationName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mGroupName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mGroupName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mChartOfAccountIdCode = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mChartOfAccountIdCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mChartOfAccountIdName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mChartOfAccountIdName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mSortBy = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mSortBy");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn mMultiplier = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mMultiplier");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn mLeftValue = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mLeftValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mGroupNo = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mGroupNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mDeleteButton = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDeleteButton");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mPaddingLeft = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mPaddingLeft");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            panel1 = new System.Windows.Forms.Panel();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            GrouptextBox = new System.Windows.Forms.TextBox();
            ClassificationtextBox = new System.Windows.Forms.TextBox();
            TitletextBox = new System.Windows.Forms.TextBox();
            ModuleTypeultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            panel2 = new System.Windows.Forms.Panel();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            MoveListbutton = new System.Windows.Forms.Button();
            label12 = new System.Windows.Forms.Label();
            ultraGrid2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            label9 = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ModuleTypeultraCombo).BeginInit();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ultraGrid1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ultraGrid2).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(label8);
            panel1.Controls.Add(label7);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(GrouptextBox);
            panel1.Controls.Add(ClassificationtextBox);
            panel1.Controls.Add(TitletextBox);
            panel1.Controls.Add(ModuleTypeultraCombo);
            panel1.Controls.Add(panel2);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1458, 127);
            panel1.TabIndex = 0;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            label8.Location = new System.Drawing.Point(369, 96);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(87, 13);
            label8.TabIndex = 164;
            label8.Text = ">>>>>> Group";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            label7.Location = new System.Drawing.Point(369, 70);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(100, 13);
            label7.TabIndex = 163;
            label7.Text = ">>> Classification:";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            label5.Location = new System.Drawing.Point(369, 41);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(27, 13);
            label5.TabIndex = 162;
            label5.Text = "Title";
            // 
            // GrouptextBox
            // 
            GrouptextBox.Location = new System.Drawing.Point(101, 93);
            GrouptextBox.Name = "GrouptextBox";
            GrouptextBox.Size = new System.Drawing.Size(262, 20);
            GrouptextBox.TabIndex = 158;
            // 
            // ClassificationtextBox
            // 
            ClassificationtextBox.Location = new System.Drawing.Point(101, 67);
            ClassificationtextBox.Name = "ClassificationtextBox";
            ClassificationtextBox.Size = new System.Drawing.Size(262, 20);
            ClassificationtextBox.TabIndex = 157;
            // 
            // TitletextBox
            // 
            TitletextBox.Location = new System.Drawing.Point(101, 41);
            TitletextBox.Name = "TitletextBox";
            TitletextBox.Size = new System.Drawing.Size(262, 20);
            TitletextBox.TabIndex = 156;
            // 
            // ModuleTypeultraCombo
            // 
            ModuleTypeultraCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            ModuleTypeultraCombo.DisplayLayout.Appearance = appearance1;
            mModulePrefix.Header.VisiblePosition = 0;
            mModulePrefix.Hidden = true;
            mDocTypeName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mDocTypeName.Header.Caption = "MODULE";
            mDocTypeName.Header.VisiblePosition = 1;
            mDocTypeName.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(271, 21);
            ultraGridBand1.Columns.AddRange(new object[] { mModulePrefix, mDocTypeName });
            ultraGridBand1.UseRowLayout = true;
            ModuleTypeultraCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            ModuleTypeultraCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            ModuleTypeultraCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            ModuleTypeultraCombo.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            ModuleTypeultraCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            ModuleTypeultraCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            ModuleTypeultraCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            ModuleTypeultraCombo.DisplayLayout.MaxColScrollRegions = 1;
            ModuleTypeultraCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            ModuleTypeultraCombo.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            ModuleTypeultraCombo.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            ModuleTypeultraCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            ModuleTypeultraCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            ModuleTypeultraCombo.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            ModuleTypeultraCombo.DisplayLayout.Override.CellAppearance = appearance8;
            ModuleTypeultraCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ModuleTypeultraCombo.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            ModuleTypeultraCombo.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            ModuleTypeultraCombo.DisplayLayout.Override.HeaderAppearance = appearance10;
            ModuleTypeultraCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            ModuleTypeultraCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            ModuleTypeultraCombo.DisplayLayout.Override.RowAppearance = appearance11;
            ModuleTypeultraCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            ModuleTypeultraCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            ModuleTypeultraCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            ModuleTypeultraCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            ModuleTypeultraCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            ModuleTypeultraCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            ModuleTypeultraCombo.Location = new System.Drawing.Point(101, 12);
            ModuleTypeultraCombo.Name = "ModuleTypeultraCombo";
            ModuleTypeultraCombo.Size = new System.Drawing.Size(262, 22);
            ModuleTypeultraCombo.TabIndex = 155;
            ModuleTypeultraCombo.InitializeLayout += ModuleTypeultraCombo_InitializeLayout;
            ModuleTypeultraCombo.Leave += ModuleTypeultraCombo_Leave;
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            panel2.Controls.Add(label4);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(label1);
            panel2.Controls.Add(label2);
            panel2.Dock = System.Windows.Forms.DockStyle.Left;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(95, 127);
            panel2.TabIndex = 0;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label4.Location = new System.Drawing.Point(6, 96);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(36, 13);
            label4.TabIndex = 144;
            label4.Text = "Group";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.Location = new System.Drawing.Point(6, 70);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(73, 13);
            label3.TabIndex = 143;
            label3.Text = "Classification:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(6, 44);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(31, 13);
            label1.TabIndex = 142;
            label1.Text = "Title:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label2.Location = new System.Drawing.Point(6, 12);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(49, 13);
            label2.TabIndex = 141;
            label2.Text = "Reports:";
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 127);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(ultraGrid1);
            splitContainer1.Panel1.Controls.Add(MoveListbutton);
            splitContainer1.Panel1.Controls.Add(label12);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(ultraGrid2);
            splitContainer1.Panel2.Controls.Add(label9);
            splitContainer1.Size = new System.Drawing.Size(1458, 626);
            splitContainer1.SplitterDistance = 710;
            splitContainer1.TabIndex = 1;
            // 
            // ultraGrid1
            // 
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            ultraGrid1.DisplayLayout.Appearance = appearance13;
            mId.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mId.Header.VisiblePosition = 0;
            mId.Hidden = true;
            mId.RowLayoutColumnInfo.OriginX = 0;
            mId.RowLayoutColumnInfo.OriginY = 0;
            mId.RowLayoutColumnInfo.SpanX = 2;
            mId.RowLayoutColumnInfo.SpanY = 2;
            mCode.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mCode.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            mCode.Header.Caption = "Code";
            mCode.Header.VisiblePosition = 6;
            mCode.RowLayoutColumnInfo.OriginX = 8;
            mCode.RowLayoutColumnInfo.OriginY = 0;
            mCode.RowLayoutColumnInfo.SpanX = 2;
            mCode.RowLayoutColumnInfo.SpanY = 2;
            mName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mName.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            mName.Header.Caption = "Name";
            mName.Header.VisiblePosition = 3;
            mName.RowLayoutColumnInfo.OriginX = 10;
            mName.RowLayoutColumnInfo.OriginY = 0;
            mName.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(400, 21);
            mName.RowLayoutColumnInfo.SpanX = 2;
            mName.RowLayoutColumnInfo.SpanY = 2;
            mName.Width = 467;
            mAccountTypeName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mAccountTypeName.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            mAccountTypeName.Header.Caption = "Account Type";
            mAccountTypeName.Header.VisiblePosition = 1;
            mAccountTypeName.RowLayoutColumnInfo.OriginX = 2;
            mAccountTypeName.RowLayoutColumnInfo.OriginY = 0;
            mAccountTypeName.RowLayoutColumnInfo.SpanX = 2;
            mAccountTypeName.RowLayoutColumnInfo.SpanY = 2;
            mAccountClassificationName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mAccountClassificationName.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            mAccountClassificationName.Header.Caption = "Account Classification";
            mAccountClassificationName.Header.VisiblePosition = 4;
            mAccountClassificationName.RowLayoutColumnInfo.OriginX = 4;
            mAccountClassificationName.RowLayoutColumnInfo.OriginY = 0;
            mAccountClassificationName.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(155, 0);
            mAccountClassificationName.RowLayoutColumnInfo.SpanX = 2;
            mAccountClassificationName.RowLayoutColumnInfo.SpanY = 2;
            mAccountGroupName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mAccountGroupName.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            mAccountGroupName.Header.Caption = "Acount Group";
            mAccountGroupName.Header.VisiblePosition = 5;
            mAccountGroupName.RowLayoutColumnInfo.OriginX = 6;
            mAccountGroupName.RowLayoutColumnInfo.OriginY = 0;
            mAccountGroupName.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(161, 0);
            mAccountGroupName.RowLayoutColumnInfo.SpanX = 2;
            mAccountGroupName.RowLayoutColumnInfo.SpanY = 2;
            mAccountTypeNormalBalance.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mAccountTypeNormalBalance.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            mAccountTypeNormalBalance.Header.Caption = "Normal Balance";
            mAccountTypeNormalBalance.Header.VisiblePosition = 2;
            mAccountTypeNormalBalance.Hidden = true;
            mAccountTypeNormalBalance.RowLayoutColumnInfo.OriginX = 20;
            mAccountTypeNormalBalance.RowLayoutColumnInfo.OriginY = 0;
            mAccountTypeNormalBalance.RowLayoutColumnInfo.SpanX = 2;
            mAccountTypeNormalBalance.RowLayoutColumnInfo.SpanY = 2;
            mMainAccountCode.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mMainAccountCode.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            mMainAccountCode.Header.Caption = "Main Account";
            mMainAccountCode.Header.VisiblePosition = 7;
            mMainAccountCode.Hidden = true;
            mMainAccountCode.RowLayoutColumnInfo.OriginX = 8;
            mMainAccountCode.RowLayoutColumnInfo.OriginY = 0;
            mMainAccountCode.RowLayoutColumnInfo.SpanX = 2;
            mMainAccountCode.RowLayoutColumnInfo.SpanY = 2;
            mAccountCategoryName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mAccountCategoryName.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            mAccountCategoryName.Header.Caption = "Financial Statement Type";
            mAccountCategoryName.Header.VisiblePosition = 8;
            mAccountCategoryName.Hidden = true;
            mAccountCategoryName.RowLayoutColumnInfo.OriginX = 18;
            mAccountCategoryName.RowLayoutColumnInfo.OriginY = 0;
            mAccountCategoryName.RowLayoutColumnInfo.SpanX = 2;
            mAccountCategoryName.RowLayoutColumnInfo.SpanY = 2;
            mIsPayable.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mIsPayable.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            mIsPayable.Header.Caption = "Payable / Sales";
            mIsPayable.Header.VisiblePosition = 9;
            mIsPayable.Hidden = true;
            mIsPayable.RowLayoutColumnInfo.OriginX = 12;
            mIsPayable.RowLayoutColumnInfo.OriginY = 0;
            mIsPayable.RowLayoutColumnInfo.SpanX = 2;
            mIsPayable.RowLayoutColumnInfo.SpanY = 2;
            mClosingAccountIdName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mClosingAccountIdName.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            mClosingAccountIdName.Header.Caption = "Closing Account";
            mClosingAccountIdName.Header.VisiblePosition = 10;
            mClosingAccountIdName.Hidden = true;
            mClosingAccountIdName.RowLayoutColumnInfo.OriginX = 10;
            mClosingAccountIdName.RowLayoutColumnInfo.OriginY = 0;
            mClosingAccountIdName.RowLayoutColumnInfo.SpanX = 2;
            mClosingAccountIdName.RowLayoutColumnInfo.SpanY = 2;
            mSelect.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mSelect.Header.Caption = "";
            mSelect.Header.VisiblePosition = 11;
            mSelect.RowLayoutColumnInfo.OriginX = 0;
            mSelect.RowLayoutColumnInfo.OriginY = 0;
            mSelect.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(45, 0);
            mSelect.RowLayoutColumnInfo.SpanX = 2;
            mSelect.RowLayoutColumnInfo.SpanY = 2;
            ultraGridBand2.Columns.AddRange(new object[] { mId, mCode, mName, mAccountTypeName, mAccountClassificationName, mAccountGroupName, mAccountTypeNormalBalance, mMainAccountCode, mAccountCategoryName, mIsPayable, mClosingAccountIdName, mSelect });
            ultraGridBand2.UseRowLayout = true;
            ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            ultraGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            ultraGrid1.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            ultraGrid1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            ultraGrid1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            ultraGrid1.DisplayLayout.GroupByBox.Hidden = true;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            ultraGrid1.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
            ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            ultraGrid1.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            ultraGrid1.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            ultraGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            ultraGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            ultraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            ultraGrid1.DisplayLayout.Override.CellAppearance = appearance20;
            ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGrid1.DisplayLayout.Override.CellPadding = 0;
            ultraGrid1.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
            ultraGrid1.DisplayLayout.Override.FilterOperatorDefaultValue = Infragistics.Win.UltraWinGrid.FilterOperatorDefaultValue.Equals;
            ultraGrid1.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            ultraGrid1.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance22;
            ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            ultraGrid1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            ultraGrid1.DisplayLayout.Override.RowAppearance = appearance23;
            ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            ultraGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            ultraGrid1.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            ultraGrid1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ultraGrid1.Location = new System.Drawing.Point(0, 21);
            ultraGrid1.Name = "ultraGrid1";
            ultraGrid1.Size = new System.Drawing.Size(684, 605);
            ultraGrid1.TabIndex = 146;
            ultraGrid1.Text = "ultraGrid1";
            ultraGrid1.InitializeLayout += ultraGrid1_InitializeLayout;
            // 
            // MoveListbutton
            // 
            MoveListbutton.Dock = System.Windows.Forms.DockStyle.Right;
            MoveListbutton.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            MoveListbutton.Location = new System.Drawing.Point(684, 21);
            MoveListbutton.Name = "MoveListbutton";
            MoveListbutton.Size = new System.Drawing.Size(26, 605);
            MoveListbutton.TabIndex = 147;
            MoveListbutton.Text = ">";
            MoveListbutton.UseVisualStyleBackColor = true;
            MoveListbutton.Click += MoveListbutton_Click;
            // 
            // label12
            // 
            label12.BackColor = System.Drawing.Color.FromArgb(28, 97, 161);
            label12.Dock = System.Windows.Forms.DockStyle.Top;
            label12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label12.ForeColor = System.Drawing.Color.White;
            label12.Location = new System.Drawing.Point(0, 0);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(710, 21);
            label12.TabIndex = 145;
            label12.Text = "Chart of Account";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ultraGrid2
            // 
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            appearance25.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            ultraGrid2.DisplayLayout.Appearance = appearance25;
            mID1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mID1.Header.VisiblePosition = 0;
            mID1.Hidden = true;
            mID1.RowLayoutColumnInfo.OriginX = 0;
            mID1.RowLayoutColumnInfo.OriginY = 0;
            mID1.RowLayoutColumnInfo.SpanX = 2;
            mID1.RowLayoutColumnInfo.SpanY = 2;
            mFsSettings.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mFsSettings.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            mFsSettings.Header.Caption = "Reports";
            mFsSettings.Header.VisiblePosition = 1;
            mFsSettings.RowLayoutColumnInfo.OriginX = 8;
            mFsSettings.RowLayoutColumnInfo.OriginY = 0;
            mFsSettings.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 21);
            mFsSettings.RowLayoutColumnInfo.SpanX = 2;
            mFsSettings.RowLayoutColumnInfo.SpanY = 2;
            mTitleName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mTitleName.Header.Caption = "Title";
            mTitleName.Header.VisiblePosition = 2;
            mTitleName.RowLayoutColumnInfo.OriginX = 12;
            mTitleName.RowLayoutColumnInfo.OriginY = 0;
            mTitleName.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(198, 0);
            mTitleName.RowLayoutColumnInfo.SpanX = 2;
            mTitleName.RowLayoutColumnInfo.SpanY = 2;
            mClassificationName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mClassificationName.Header.Caption = "Classification";
            mClassificationName.Header.VisiblePosition = 3;
            mClassificationName.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            mClassificationName.RowLayoutColumnInfo.OriginX = 14;
            mClassificationName.RowLayoutColumnInfo.OriginY = 0;
            mClassificationName.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(189, 0);
            mClassificationName.RowLayoutColumnInfo.SpanX = 2;
            mClassificationName.RowLayoutColumnInfo.SpanY = 2;
            mGroupName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mGroupName.Header.Caption = "Group";
            mGroupName.Header.VisiblePosition = 4;
            mGroupName.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            mGroupName.RowLayoutColumnInfo.OriginX = 16;
            mGroupName.RowLayoutColumnInfo.OriginY = 0;
            mGroupName.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(189, 0);
            mGroupName.RowLayoutColumnInfo.SpanX = 2;
            mGroupName.RowLayoutColumnInfo.SpanY = 2;
            mChartOfAccountIdCode.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mChartOfAccountIdCode.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            mChartOfAccountIdCode.Header.Caption = "Code";
            mChartOfAccountIdCode.Header.VisiblePosition = 5;
            mChartOfAccountIdCode.RowLayoutColumnInfo.OriginX = 18;
            mChartOfAccountIdCode.RowLayoutColumnInfo.OriginY = 0;
            mChartOfAccountIdCode.RowLayoutColumnInfo.SpanX = 2;
            mChartOfAccountIdCode.RowLayoutColumnInfo.SpanY = 2;
            mChartOfAccountIdName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mChartOfAccountIdName.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            mChartOfAccountIdName.Header.Caption = "Name";
            mChartOfAccountIdName.Header.VisiblePosition = 6;
            mChartOfAccountIdName.RowLayoutColumnInfo.OriginX = 20;
            mChartOfAccountIdName.RowLayoutColumnInfo.OriginY = 0;
            mChartOfAccountIdName.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(240, 0);
            mChartOfAccountIdName.RowLayoutColumnInfo.SpanX = 2;
            mChartOfAccountIdName.RowLayoutColumnInfo.SpanY = 2;
            mSortBy.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance26.TextHAlignAsString = "Center";
            mSortBy.CellAppearance = appearance26;
            mSortBy.Header.Caption = "Sort";
            mSortBy.Header.VisiblePosition = 7;
            mSortBy.RowLayoutColumnInfo.OriginX = 2;
            mSortBy.RowLayoutColumnInfo.OriginY = 0;
            mSortBy.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(55, 0);
            mSortBy.RowLayoutColumnInfo.SpanX = 2;
            mSortBy.RowLayoutColumnInfo.SpanY = 2;
            mMultiplier.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance27.TextHAlignAsString = "Center";
            mMultiplier.CellAppearance = appearance27;
            mMultiplier.Header.Caption = "Operator";
            mMultiplier.Header.VisiblePosition = 8;
            mMultiplier.RowLayoutColumnInfo.OriginX = 4;
            mMultiplier.RowLayoutColumnInfo.OriginY = 0;
            mMultiplier.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(64, 0);
            mMultiplier.RowLayoutColumnInfo.SpanX = 2;
            mMultiplier.RowLayoutColumnInfo.SpanY = 2;
            mLeftValue.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mLeftValue.Header.Caption = "Left Value";
            mLeftValue.Header.VisiblePosition = 9;
            mLeftValue.RowLayoutColumnInfo.OriginX = 6;
            mLeftValue.RowLayoutColumnInfo.OriginY = 0;
            mLeftValue.RowLayoutColumnInfo.SpanX = 2;
            mLeftValue.RowLayoutColumnInfo.SpanY = 2;
            mGroupNo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mGroupNo.Header.Caption = "Group Compute";
            mGroupNo.Header.VisiblePosition = 10;
            mGroupNo.RowLayoutColumnInfo.OriginX = 0;
            mGroupNo.RowLayoutColumnInfo.OriginY = 0;
            mGroupNo.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(93, 0);
            mGroupNo.RowLayoutColumnInfo.SpanX = 2;
            mGroupNo.RowLayoutColumnInfo.SpanY = 2;
            mDeleteButton.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            mDeleteButton.Header.Caption = "Del.";
            mDeleteButton.Header.VisiblePosition = 11;
            mDeleteButton.RowLayoutColumnInfo.OriginX = 22;
            mDeleteButton.RowLayoutColumnInfo.OriginY = 0;
            mDeleteButton.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(47, 0);
            mDeleteButton.RowLayoutColumnInfo.SpanX = 2;
            mDeleteButton.RowLayoutColumnInfo.SpanY = 2;
            mPaddingLeft.Header.Caption = "Padding Left";
            mPaddingLeft.Header.VisiblePosition = 12;
            mPaddingLeft.NullText = "0";
            mPaddingLeft.RowLayoutColumnInfo.OriginX = 10;
            mPaddingLeft.RowLayoutColumnInfo.OriginY = 0;
            mPaddingLeft.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(79, 0);
            mPaddingLeft.RowLayoutColumnInfo.SpanX = 2;
            mPaddingLeft.RowLayoutColumnInfo.SpanY = 2;
            ultraGridBand3.Columns.AddRange(new object[] { mID1, mFsSettings, mTitleName, mClassificationName, mGroupName, mChartOfAccountIdCode, mChartOfAccountIdName, mSortBy, mMultiplier, mLeftValue, mGroupNo, mDeleteButton, mPaddingLeft });
            ultraGridBand3.UseRowLayout = true;
            ultraGrid2.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            ultraGrid2.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            ultraGrid2.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance28.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance28.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance28.BorderColor = System.Drawing.SystemColors.Window;
            ultraGrid2.DisplayLayout.GroupByBox.Appearance = appearance28;
            appearance29.ForeColor = System.Drawing.SystemColors.GrayText;
            ultraGrid2.DisplayLayout.GroupByBox.BandLabelAppearance = appearance29;
            ultraGrid2.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            ultraGrid2.DisplayLayout.GroupByBox.Hidden = true;
            appearance30.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance30.BackColor2 = System.Drawing.SystemColors.Control;
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance30.ForeColor = System.Drawing.SystemColors.GrayText;
            ultraGrid2.DisplayLayout.GroupByBox.PromptAppearance = appearance30;
            ultraGrid2.DisplayLayout.MaxColScrollRegions = 1;
            ultraGrid2.DisplayLayout.MaxRowScrollRegions = 1;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            appearance31.ForeColor = System.Drawing.SystemColors.ControlText;
            ultraGrid2.DisplayLayout.Override.ActiveCellAppearance = appearance31;
            appearance32.BackColor = System.Drawing.SystemColors.Highlight;
            appearance32.ForeColor = System.Drawing.SystemColors.HighlightText;
            ultraGrid2.DisplayLayout.Override.ActiveRowAppearance = appearance32;
            ultraGrid2.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            ultraGrid2.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            ultraGrid2.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance33.BackColor = System.Drawing.SystemColors.Window;
            ultraGrid2.DisplayLayout.Override.CardAreaAppearance = appearance33;
            appearance34.BorderColor = System.Drawing.Color.Silver;
            appearance34.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            ultraGrid2.DisplayLayout.Override.CellAppearance = appearance34;
            ultraGrid2.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGrid2.DisplayLayout.Override.CellPadding = 0;
            ultraGrid2.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
            ultraGrid2.DisplayLayout.Override.FilterOperatorDefaultValue = Infragistics.Win.UltraWinGrid.FilterOperatorDefaultValue.Equals;
            ultraGrid2.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance35.BackColor = System.Drawing.SystemColors.Control;
            appearance35.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance35.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance35.BorderColor = System.Drawing.SystemColors.Window;
            ultraGrid2.DisplayLayout.Override.GroupByRowAppearance = appearance35;
            appearance36.TextHAlignAsString = "Left";
            ultraGrid2.DisplayLayout.Override.HeaderAppearance = appearance36;
            ultraGrid2.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            ultraGrid2.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            appearance37.BorderColor = System.Drawing.Color.Silver;
            ultraGrid2.DisplayLayout.Override.RowAppearance = appearance37;
            ultraGrid2.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance38.BackColor = System.Drawing.SystemColors.ControlLight;
            ultraGrid2.DisplayLayout.Override.TemplateAddRowAppearance = appearance38;
            ultraGrid2.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            ultraGrid2.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            ultraGrid2.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            ultraGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            ultraGrid2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ultraGrid2.Location = new System.Drawing.Point(0, 21);
            ultraGrid2.Name = "ultraGrid2";
            ultraGrid2.Size = new System.Drawing.Size(744, 605);
            ultraGrid2.TabIndex = 147;
            ultraGrid2.Text = "ultraGrid2";
            ultraGrid2.AfterCellUpdate += ultraGrid2_AfterCellUpdate;
            ultraGrid2.InitializeLayout += ultraGrid2_InitializeLayout;
            ultraGrid2.InitializeRow += ultraGrid2_InitializeRow;
            ultraGrid2.ClickCellButton += ultraGrid2_ClickCellButton;
            ultraGrid2.BeforeRowsDeleted += ultraGrid2_BeforeRowsDeleted;
            ultraGrid2.KeyDown += ultraGrid2_KeyDown;
            ultraGrid2.KeyPress += ultraGrid2_KeyPress;
            // 
            // label9
            // 
            label9.BackColor = System.Drawing.Color.FromArgb(28, 97, 161);
            label9.Dock = System.Windows.Forms.DockStyle.Top;
            label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label9.ForeColor = System.Drawing.Color.White;
            label9.Location = new System.Drawing.Point(0, 0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(744, 21);
            label9.TabIndex = 146;
            label9.Text = "Refresh List";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            label9.Click += label9_Click;
            // 
            // FSSettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1458, 753);
            Controls.Add(splitContainer1);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "FSSettings";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Financial Statement Settings";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            Load += FSSettings_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ModuleTypeultraCombo).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ultraGrid1).EndInit();
            ((System.ComponentModel.ISupportInitialize)ultraGrid2).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinGrid.UltraCombo ModuleTypeultraCombo;
        private System.Windows.Forms.TextBox GrouptextBox;
        private System.Windows.Forms.TextBox ClassificationtextBox;
        private System.Windows.Forms.TextBox TitletextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label9;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private System.Windows.Forms.Button MoveListbutton;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid2;
    }
}
