namespace Vellaza.Solrenex.Controls
{
    partial class SearchSupplierUserControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAddress");
            this.SupplierNameUltraTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.SearchSupplierUltraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.SupplierNameUltraTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchSupplierUltraGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // SupplierNameUltraTextEditor
            // 
            this.SupplierNameUltraTextEditor.Dock = System.Windows.Forms.DockStyle.Top;
            this.SupplierNameUltraTextEditor.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupplierNameUltraTextEditor.Location = new System.Drawing.Point(0, 0);
            this.SupplierNameUltraTextEditor.Name = "SupplierNameUltraTextEditor";
            this.SupplierNameUltraTextEditor.NullText = "Search Supplier";
            this.SupplierNameUltraTextEditor.Size = new System.Drawing.Size(707, 25);
            this.SupplierNameUltraTextEditor.TabIndex = 0;
            this.SupplierNameUltraTextEditor.ValueChanged += new System.EventHandler(this.SearchSupplierUltraTextEditor_ValueChanged);
            this.SupplierNameUltraTextEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchSupplierUltraTextEditor_KeyDown);
            this.SupplierNameUltraTextEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SearchSupplierUltraTextEditor_KeyPress);
            // 
            // SearchSupplierUltraGrid
            // 
            this.SearchSupplierUltraGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridColumn1.Header.Caption = "Name";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn2.Header.Caption = "Address";
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridBand1.Columns.AddRange(new object[] { ultraGridColumn1, ultraGridColumn2 });
            this.SearchSupplierUltraGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.SearchSupplierUltraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SearchSupplierUltraGrid.Location = new System.Drawing.Point(0, 25);
            this.SearchSupplierUltraGrid.Name = "SearchSupplierUltraGrid";
            this.SearchSupplierUltraGrid.Size = new System.Drawing.Size(707, 281);
            this.SearchSupplierUltraGrid.TabIndex = 1;
            this.SearchSupplierUltraGrid.Visible = false;
            this.SearchSupplierUltraGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.SearchSupplierUltraGrid_InitializeLayout);
            this.SearchSupplierUltraGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.SearchSupplierUltraGrid_DoubleClickRow);
            this.SearchSupplierUltraGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchSupplierUltraGrid_KeyDown);
            // 
            // SearchSupplierUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SearchSupplierUltraGrid);
            this.Controls.Add(this.SupplierNameUltraTextEditor);
            this.Name = "SearchSupplierUserControl";
            this.Size = new System.Drawing.Size(707, 306);
            ((System.ComponentModel.ISupportInitialize)(this.SupplierNameUltraTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchSupplierUltraGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraTextEditor SupplierNameUltraTextEditor;
        private Infragistics.Win.UltraWinGrid.UltraGrid SearchSupplierUltraGrid;
    }
}
