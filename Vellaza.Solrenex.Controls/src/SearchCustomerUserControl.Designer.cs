using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Appearance = Infragistics.Win.Appearance;

namespace Vellaza.Solrenex.Controls
{
    
    public partial class SearchCustomerUserControl : System.Windows.Forms.UserControl
    {
        //UserControl overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private UltraTextEditor CustomerNameUltraTextEditor;
        private UltraGrid SearchCustomerUltraGrid;

        //Required by the Windows Form Designer;
        private System.ComponentModel.IContainer components = null;

        //NOTE: The following procedure is required by the Windows Form Designer.
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Appearance Appearance1 = new Appearance();
            Appearance Appearance2 = new Appearance();
            UltraGridBand UltraGridBand1 = new UltraGridBand("Band 0", -1);
            UltraGridColumn Column11 = new UltraGridColumn("mName");
            UltraGridColumn Column21 = new UltraGridColumn("mAddress");
            Appearance Appearance3 = new Appearance();
            Appearance Appearance4 = new Appearance();
            Appearance Appearance5 = new Appearance();
            Appearance Appearance6 = new Appearance();
            Appearance Appearance7 = new Appearance();
            Appearance Appearance8 = new Appearance();
            Appearance Appearance9 = new Appearance();
            Appearance Appearance10 = new Appearance();
            Appearance Appearance11 = new Appearance();
            Appearance Appearance12 = new Appearance();
            Appearance Appearance13 = new Appearance();
            CustomerNameUltraTextEditor = new UltraTextEditor();
            SearchCustomerUltraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(CustomerNameUltraTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SearchCustomerUltraGrid)).BeginInit();
            SuspendLayout();
            // 
            // CustomerNameUltraTextEditor
            // 
            Appearance1.ForeColor = Color.FromArgb(166, 166, 166);
            this.CustomerNameUltraTextEditor.Appearance = Appearance1;
            this.CustomerNameUltraTextEditor.Dock = DockStyle.Top;
            this.CustomerNameUltraTextEditor.Font = new Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Point, byte.Parse("0"));
            this.CustomerNameUltraTextEditor.Location = new Point(0, 0);
            this.CustomerNameUltraTextEditor.Name = "ultraTextEditor1";
            this.CustomerNameUltraTextEditor.NullText = "Search Customer";
            this.CustomerNameUltraTextEditor.Size = new Size(707, 25);
            this.CustomerNameUltraTextEditor.TabIndex = 176;
            this.CustomerNameUltraTextEditor.ValueChanged += new EventHandler(SearchCustomerUltraTextEditor_ValueChanged);
            this.CustomerNameUltraTextEditor.KeyDown += new KeyEventHandler(SearchCustomerUltraTextEditor_KeyDown);
            this.CustomerNameUltraTextEditor.KeyPress += new KeyPressEventHandler(SearchCustomerUltraTextEditor_KeyPress); 
            // 
            // SearchCustomerUltraGrid
            // 
            Appearance2.BackColor = SystemColors.Window;
            Appearance2.BorderColor = SystemColors.InactiveCaption;
            this.SearchCustomerUltraGrid.DisplayLayout.Appearance = Appearance2;
            this.SearchCustomerUltraGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            Column11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            Column11.Header.Caption = "Name";
            Column11.Header.VisiblePosition = 0;
            Column11.RowLayoutColumnInfo.OriginX = 0;
            Column11.RowLayoutColumnInfo.OriginY = 0;
            Column11.RowLayoutColumnInfo.PreferredCellSize = new Size(419, 25);
            Column11.RowLayoutColumnInfo.SpanX = 6;
            Column11.RowLayoutColumnInfo.SpanY = 2;
            Column21.Header.Caption = "Address";
            Column21.Header.VisiblePosition = 1;
            Column21.RowLayoutColumnInfo.PreferredCellSize = new Size(263, 0);
            UltraGridBand1.Columns.AddRange(new object[] { Column11, Column21 });
            UltraGridBand1.UseRowLayout = true;
            this.SearchCustomerUltraGrid.DisplayLayout.BandsSerializer.Add(UltraGridBand1);
            this.SearchCustomerUltraGrid.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            this.SearchCustomerUltraGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            Appearance3.BackColor = SystemColors.ActiveBorder;
            Appearance3.BackColor2 = SystemColors.ControlDark;
            Appearance3.BackGradientStyle = GradientStyle.ForwardDiagonal;
            Appearance3.BorderColor = SystemColors.Window;
            this.SearchCustomerUltraGrid.DisplayLayout.GroupByBox.Appearance = Appearance3;
            Appearance4.ForeColor = SystemColors.GrayText;
            this.SearchCustomerUltraGrid.DisplayLayout.GroupByBox.BandLabelAppearance = Appearance4;
            this.SearchCustomerUltraGrid.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            this.SearchCustomerUltraGrid.DisplayLayout.GroupByBox.Hidden = true;
            Appearance5.BackColor = SystemColors.ControlLightLight;
            Appearance5.BackColor2 = SystemColors.Control;
            Appearance5.BackGradientStyle = GradientStyle.Vertical;
            Appearance5.ForeColor = SystemColors.GrayText;
            this.SearchCustomerUltraGrid.DisplayLayout.GroupByBox.PromptAppearance = Appearance5;
            this.SearchCustomerUltraGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.SearchCustomerUltraGrid.DisplayLayout.MaxRowScrollRegions = 1;
            Appearance6.BackColor = SystemColors.Window;
            Appearance6.ForeColor = SystemColors.ControlText;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.ActiveCellAppearance = Appearance6;
            Appearance7.BackColor = SystemColors.Highlight;
            Appearance7.ForeColor = SystemColors.HighlightText;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.ActiveRowAppearance = Appearance7;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;  
            Appearance8.BackColor = SystemColors.Window;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.CardAreaAppearance = Appearance8;
            Appearance9.BorderColor = Color.Silver;
            Appearance9.TextTrimming = TextTrimming.EllipsisCharacter;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.CellAppearance = Appearance9;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.CellPadding = 0;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.FilterOperatorDefaultValue = Infragistics.Win.UltraWinGrid.FilterOperatorDefaultValue.Contains;
            Appearance10.BackColor = SystemColors.Control;
            Appearance10.BackColor2 = SystemColors.ControlDark;
            Appearance10.BackGradientAlignment = GradientAlignment.Element;
            Appearance10.BackGradientStyle = GradientStyle.Vertical;
            Appearance10.BorderColor = SystemColors.Window;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.GroupByRowAppearance = Appearance10;
            Appearance11.TextHAlignAsString = "Left";
            this.SearchCustomerUltraGrid.DisplayLayout.Override.HeaderAppearance = Appearance11;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            Appearance12.BackColor = SystemColors.Window;
            Appearance12.BorderColor = Color.Silver;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.RowAppearance = Appearance12;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False; 
            Appearance13.BackColor = SystemColors.ControlLight;
            this.SearchCustomerUltraGrid.DisplayLayout.Override.TemplateAddRowAppearance = Appearance13;
            this.SearchCustomerUltraGrid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            this.SearchCustomerUltraGrid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            this.SearchCustomerUltraGrid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            this.SearchCustomerUltraGrid.Dock = DockStyle.Fill;
            this.SearchCustomerUltraGrid.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, byte.Parse("0"));
            this.SearchCustomerUltraGrid.Location = new Point(0, 25);
            this.SearchCustomerUltraGrid.Name = "ultraGrid1";
            this.SearchCustomerUltraGrid.Size = new Size(707, 281);
            this.SearchCustomerUltraGrid.TabIndex = 178;
            this.SearchCustomerUltraGrid.Text = "ultraGrid2";
            this.SearchCustomerUltraGrid.Visible = false;
            this.SearchCustomerUltraGrid.InitializeLayout += new InitializeLayoutEventHandler(SearchCustomerUltraGrid_InitializeLayout);
            this.SearchCustomerUltraGrid.DoubleClickRow += new DoubleClickRowEventHandler(SearchCustomerUltraGrid_DoubleClickRow);
            this.SearchCustomerUltraGrid.KeyDown += new KeyEventHandler(SearchCustomerUltraGrid_KeyDown);
            this.SearchCustomerUltraGrid.KeyPress += new KeyPressEventHandler(SearchCustomerUltraTextEditor_KeyPress);
            // 
            // SearchCustomerUserControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(this.SearchCustomerUltraGrid);
            Controls.Add(this.CustomerNameUltraTextEditor);
            Name = "SearchCustomerUserControl";
            Size = new Size(707, 306);
            ((System.ComponentModel.ISupportInitialize)(CustomerNameUltraTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SearchCustomerUltraGrid)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

    }
}
