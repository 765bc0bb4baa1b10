namespace Vellaza.Solrenex.Audit.AuditTrail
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
            Infragistics.Win.UltraWinGrid.UltraGridColumn mTableId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mTableId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mRowId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mRowId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mField = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mField");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mOldValue = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mOldValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mNewValue = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mNewValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mUserFullName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mUserFullName");
            this.panel1 = new System.Windows.Forms.Panel();
            this.StartDatelabel = new System.Windows.Forms.Label();
            this.StartdateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.EndDatelabel = new System.Windows.Forms.Label();
            this.EnddateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.Searchbutton = new System.Windows.Forms.Button();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.StartDatelabel);
            this.panel1.Controls.Add(this.StartdateTimePicker);
            this.panel1.Controls.Add(this.EndDatelabel);
            this.panel1.Controls.Add(this.EnddateTimePicker);
            this.panel1.Controls.Add(this.Searchbutton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1110, 40);
            this.panel1.TabIndex = 0;
            // 
            // StartDatelabel
            // 
            this.StartDatelabel.AutoSize = true;
            this.StartDatelabel.Location = new System.Drawing.Point(12, 13);
            this.StartDatelabel.Name = "StartDatelabel";
            this.StartDatelabel.Size = new System.Drawing.Size(30, 13);
            this.StartDatelabel.TabIndex = 0;
            this.StartDatelabel.Text = "From";
            // 
            // StartdateTimePicker
            // 
            this.StartdateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.StartdateTimePicker.Location = new System.Drawing.Point(50, 9);
            this.StartdateTimePicker.Name = "StartdateTimePicker";
            this.StartdateTimePicker.Size = new System.Drawing.Size(110, 20);
            this.StartdateTimePicker.TabIndex = 1;
            // 
            // EndDatelabel
            // 
            this.EndDatelabel.AutoSize = true;
            this.EndDatelabel.Location = new System.Drawing.Point(175, 13);
            this.EndDatelabel.Name = "EndDatelabel";
            this.EndDatelabel.Size = new System.Drawing.Size(20, 13);
            this.EndDatelabel.TabIndex = 2;
            this.EndDatelabel.Text = "To";
            // 
            // EnddateTimePicker
            // 
            this.EnddateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.EnddateTimePicker.Location = new System.Drawing.Point(203, 9);
            this.EnddateTimePicker.Name = "EnddateTimePicker";
            this.EnddateTimePicker.Size = new System.Drawing.Size(110, 20);
            this.EnddateTimePicker.TabIndex = 3;
            // 
            // Searchbutton
            // 
            this.Searchbutton.Location = new System.Drawing.Point(328, 7);
            this.Searchbutton.Name = "Searchbutton";
            this.Searchbutton.Size = new System.Drawing.Size(90, 25);
            this.Searchbutton.TabIndex = 4;
            this.Searchbutton.Text = "Search";
            this.Searchbutton.UseVisualStyleBackColor = true;
            this.Searchbutton.Click += new System.EventHandler(this.Searchbutton_Click);
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            mTableId.Header.Caption = "Table";
            mTableId.Header.VisiblePosition = 0;
            mRowId.Header.Caption = "Row";
            mRowId.Header.VisiblePosition = 1;
            mField.Header.Caption = "Field";
            mField.Header.VisiblePosition = 2;
            mOldValue.Header.Caption = "Old Value";
            mOldValue.Header.VisiblePosition = 3;
            mNewValue.Header.Caption = "New Value";
            mNewValue.Header.VisiblePosition = 4;
            mUserFullName.Header.Caption = "User";
            mUserFullName.Header.VisiblePosition = 5;
            ultraGridBand1.Columns.AddRange(new object[] {
            mTableId,
            mRowId,
            mField,
            mOldValue,
            mNewValue,
            mUserFullName});
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Location = new System.Drawing.Point(0, 40);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(1110, 523);
            this.ultraGrid1.TabIndex = 1;
            this.ultraGrid1.Text = "ultraGrid1";
            // 
            // Default
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1110, 563);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.panel1);
            this.Name = "Default";
            this.Text = "Audit Trail";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label StartDatelabel;
        private System.Windows.Forms.DateTimePicker StartdateTimePicker;
        private System.Windows.Forms.Label EndDatelabel;
        private System.Windows.Forms.DateTimePicker EnddateTimePicker;
        private System.Windows.Forms.Button Searchbutton;
        public Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
    }
}
