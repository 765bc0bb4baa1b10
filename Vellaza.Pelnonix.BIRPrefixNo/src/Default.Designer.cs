namespace Vellaza.Pelnonix.BIRPrefixNo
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
            Infragistics.Win.UltraWinGrid.UltraGridColumn mModulePrefix = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mModulePrefix");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mDocTypeName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDocTypeName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mStartNumber = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mStartNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mEndNumber = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mEndNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mInstanceNumber = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mInstanceNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mPadLeftValue = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mPadLeftValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mState = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mState");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mDateCreated = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDateCreated");
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pagingControl1 = new Vellaza.Pelnonix.Controls.Paging();
            this.leftArrow1 = new Vellaza.Pelnonix.Controls.LeftArrow();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Idlabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ModulePrefixultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label2 = new System.Windows.Forms.Label();
            this.WithConversionradioButton = new System.Windows.Forms.RadioButton();
            this.WithoutConversionradioButton = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.StartNumbertextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.EndNumbertextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.InstanceNumbertextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.PadLeftValuetextBox = new System.Windows.Forms.TextBox();
            this.StatecheckBox = new System.Windows.Forms.CheckBox();
            this.icrudButton1 = new Vellaza.Pelnonix.Controls.ICRUDButton();
            this.rightArrow1 = new Vellaza.Pelnonix.Controls.RightArrow();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModulePrefixultraCombo)).BeginInit();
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
            mModulePrefix.Header.Caption = "Module Prefix";
            mModulePrefix.Header.VisiblePosition = 1;
            mModulePrefix.Width = 90;
            mDocTypeName.Header.Caption = "Doc Type";
            mDocTypeName.Header.VisiblePosition = 2;
            mDocTypeName.Width = 100;
            mStartNumber.Header.Caption = "Start No.";
            mStartNumber.Header.VisiblePosition = 3;
            mStartNumber.Width = 80;
            mEndNumber.Header.Caption = "End No.";
            mEndNumber.Header.VisiblePosition = 4;
            mEndNumber.Width = 80;
            mInstanceNumber.Header.Caption = "Instance No.";
            mInstanceNumber.Header.VisiblePosition = 5;
            mInstanceNumber.Width = 80;
            mPadLeftValue.Header.Caption = "Pad Left";
            mPadLeftValue.Header.VisiblePosition = 6;
            mPadLeftValue.Width = 60;
            mState.Header.Caption = "Active";
            mState.Header.VisiblePosition = 7;
            mState.Width = 50;
            mDateCreated.Header.Caption = "Date Created";
            mDateCreated.Header.VisiblePosition = 8;
            ultraGridBand1.Columns.AddRange(new object[] {
            mId,
            mModulePrefix,
            mDocTypeName,
            mStartNumber,
            mEndNumber,
            mInstanceNumber,
            mPadLeftValue,
            mState,
            mDateCreated});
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
            this.panel1.Controls.Add(this.ModulePrefixultraCombo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.WithConversionradioButton);
            this.panel1.Controls.Add(this.WithoutConversionradioButton);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.StartNumbertextBox);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.EndNumbertextBox);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.InstanceNumbertextBox);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.PadLeftValuetextBox);
            this.panel1.Controls.Add(this.StatecheckBox);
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
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Module Prefix";
            // 
            // ModulePrefixultraCombo
            // 
            this.ModulePrefixultraCombo.Location = new System.Drawing.Point(130, 12);
            this.ModulePrefixultraCombo.Name = "ModulePrefixultraCombo";
            this.ModulePrefixultraCombo.Size = new System.Drawing.Size(200, 21);
            this.ModulePrefixultraCombo.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Doc Type";
            // 
            // WithConversionradioButton
            // 
            this.WithConversionradioButton.AutoSize = true;
            this.WithConversionradioButton.Location = new System.Drawing.Point(130, 43);
            this.WithConversionradioButton.Name = "WithConversionradioButton";
            this.WithConversionradioButton.Size = new System.Drawing.Size(95, 17);
            this.WithConversionradioButton.TabIndex = 3;
            this.WithConversionradioButton.Text = "W. Conversion";
            this.WithConversionradioButton.UseVisualStyleBackColor = true;
            // 
            // WithoutConversionradioButton
            // 
            this.WithoutConversionradioButton.AutoSize = true;
            this.WithoutConversionradioButton.Location = new System.Drawing.Point(245, 43);
            this.WithoutConversionradioButton.Name = "WithoutConversionradioButton";
            this.WithoutConversionradioButton.Size = new System.Drawing.Size(100, 17);
            this.WithoutConversionradioButton.TabIndex = 4;
            this.WithoutConversionradioButton.Text = "W.O Conversion";
            this.WithoutConversionradioButton.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Start Number";
            // 
            // StartNumbertextBox
            // 
            this.StartNumbertextBox.Location = new System.Drawing.Point(130, 72);
            this.StartNumbertextBox.Name = "StartNumbertextBox";
            this.StartNumbertextBox.Size = new System.Drawing.Size(120, 20);
            this.StartNumbertextBox.TabIndex = 6;
            this.StartNumbertextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumbertextBox_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 105);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "End Number";
            // 
            // EndNumbertextBox
            // 
            this.EndNumbertextBox.Location = new System.Drawing.Point(130, 102);
            this.EndNumbertextBox.Name = "EndNumbertextBox";
            this.EndNumbertextBox.Size = new System.Drawing.Size(120, 20);
            this.EndNumbertextBox.TabIndex = 8;
            this.EndNumbertextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumbertextBox_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 135);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Instance Number";
            // 
            // InstanceNumbertextBox
            // 
            this.InstanceNumbertextBox.Location = new System.Drawing.Point(130, 132);
            this.InstanceNumbertextBox.Name = "InstanceNumbertextBox";
            this.InstanceNumbertextBox.Size = new System.Drawing.Size(120, 20);
            this.InstanceNumbertextBox.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 165);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Pad Left";
            // 
            // PadLeftValuetextBox
            // 
            this.PadLeftValuetextBox.Location = new System.Drawing.Point(130, 162);
            this.PadLeftValuetextBox.Name = "PadLeftValuetextBox";
            this.PadLeftValuetextBox.Size = new System.Drawing.Size(60, 20);
            this.PadLeftValuetextBox.TabIndex = 12;
            this.PadLeftValuetextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumbertextBox_KeyPress);
            // 
            // StatecheckBox
            // 
            this.StatecheckBox.AutoSize = true;
            this.StatecheckBox.Location = new System.Drawing.Point(130, 193);
            this.StatecheckBox.Name = "StatecheckBox";
            this.StatecheckBox.Size = new System.Drawing.Size(60, 17);
            this.StatecheckBox.TabIndex = 13;
            this.StatecheckBox.Text = "Active";
            this.StatecheckBox.UseVisualStyleBackColor = true;
            // 
            // icrudButton1
            // 
            this.icrudButton1.Location = new System.Drawing.Point(127, 230);
            this.icrudButton1.Name = "icrudButton1";
            this.icrudButton1.Size = new System.Drawing.Size(162, 29);
            this.icrudButton1.TabIndex = 14;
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
            this.Text = "BIR Prefix No";
            this.Load += new System.EventHandler(this.Default_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModulePrefixultraCombo)).EndInit();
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
        private Infragistics.Win.UltraWinGrid.UltraCombo ModulePrefixultraCombo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton WithConversionradioButton;
        private System.Windows.Forms.RadioButton WithoutConversionradioButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox StartNumbertextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox EndNumbertextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox InstanceNumbertextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox PadLeftValuetextBox;
        private System.Windows.Forms.CheckBox StatecheckBox;
        private Vellaza.Pelnonix.Controls.ICRUDButton icrudButton1;
        private Vellaza.Pelnonix.Controls.RightArrow rightArrow1;
    }
}
