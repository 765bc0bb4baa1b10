/*
 * A search box filters a cached list of non-inventory receiving details into a grid and reports
 * the row the user picks. Each edit of the text fires ValueChanged, which runs LoadProducts to
 * match the typed words against receipt number and description and rebind the grid. Enter in the
 * box, Enter in the grid or a double-click calls GetProduct, which may first ask for a quantity
 * through QuantityForm. PickActiveRow then stores the row, raises _GetProduct and ProductSelected,
 * hides the grid and clears the text. The noninventory field is the shared cache: it is filled on
 * the first load and replaced only when F2 is pressed.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Utilities;
using System.Linq;
namespace Vellaza.Solrenex.Controls
{
    /// <summary>
    /// Carries the ReceivingDetail picked in the search grid.
    /// </summary>
    public class NonInventoryProductSelectedEventArgs : EventArgs
    {
        public ReceivingDetail SelectedNonInventoryProduct { get; }
        /// <summary>
        /// The argument is stored as given, so handlers receive the same object that PickActiveRow
        /// also puts in mReceivingDetail.
        /// </summary>
        public NonInventoryProductSelectedEventArgs(ReceivingDetail noninventory)
        {
            SelectedNonInventoryProduct = noninventory;
        }
    }
    public class SearchNonInventoryProductUserControl : UserControl
    {
        /// <summary>
        /// Null until the first LoadProducts call. The F2 handler overwrites it, so the next
        /// keystroke filters the freshly loaded list.
        /// </summary>
        private ReceivingDetailCollection noninventory;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor1;
        /// <summary>
        /// mUltraGrid returns this same instance.
        /// </summary>
        public Infragistics.Win.UltraWinGrid.UltraGrid GeneratedultraGrid;
        public SearchNonInventoryProductUserControl( )
        {
            InitializeComponent( );
        }
        /// <summary>
        /// Holds the last picked row. PickActiveRow sets it before raising either event, and it
        /// keeps that value after the grid is hidden.
        /// </summary>
        public ReceivingDetail mReceivingDetail { get; set; }
        public event EventHandler _GetProduct;
        public event EventHandler _SearchingProduct;

        public event EventHandler<NonInventoryProductSelectedEventArgs> ProductSelected;
        /// <summary>
        /// When true, GetProduct opens QuantityForm before picking, and only an accepted dialog
        /// leads to a pick.
        /// </summary>
        public bool mWithQuantity { get; set; }
        /// <summary>
        /// Written only by QtyForm_FormClosing on an accepted close. Nothing resets it between
        /// picks.
        /// </summary>
        public decimal mQuantity { get; set; }

        public UltraGrid mUltraGrid
        {
            get
            {
                return  GeneratedultraGrid; 
            }
        }

        void LoadProducts( )
        {
            var g = new ReceivingDetailCriteria( );

            // The list is fetched once and cached for every keystroke after that. Only F2 fetches
            // it again.
            if ( noninventory == null )
                noninventory = ReceivingDetailDB.GetNonInventoryList();

            string pattern = @"\S+";
            var regex = new Regex( pattern );
            // Words are the whitespace-separated pieces of the typed text, upper-cased so they
            // compare against the upper-cased receipt number and description below. For example,
            // "ab  12" gives two words, "AB" and "12".
            var result = regex.Matches( ultraTextEditor1.Text.ToUpper());
            var words = new string[result.Count];
            for ( int i = 0; i < result.Count; i++ )
            {
                words[i] = result[i].Value;
            }

            // This tests the raw text, not the word list. Text of only spaces, such as "   ", is
            // not empty but yields zero words, so it still takes the filter branch, with an empty
            // word list passed to ContainsAny.
            if ( ultraTextEditor1.Text != string.Empty )
            {

                // Each item's key joins receipt number and product name with one space. For
                // example, "rr-5" and "Bolt" become "RR-5 BOLT". ToList builds a new list, so the
                // grid is bound to a filtered copy and not to the cache.
                GeneratedultraGrid.SetDataBinding( noninventory.Where(x =>(x.mReceivingNo + " " + x.mProductName).ToUpperInvariant().ContainsAny( words )).ToList(), null, true );
                GeneratedultraGrid.Refresh();
                
            }
            else
            {
                // Binds the cache itself rather than a copy.
                GeneratedultraGrid.SetDataBinding( noninventory, null, true );
                GeneratedultraGrid.Refresh();
            }

            // Activating the first row lets Enter in the text box pick the top match without
            // moving to the grid.
            if ( GeneratedultraGrid.Rows.Count > 0 )
            {
                UltraGridRow firstRow = GeneratedultraGrid.Rows[ 0 ];
                GeneratedultraGrid.ActiveRow = firstRow;
                GeneratedultraGrid.Visible = true;
            }
            
            // Empty text hides the grid even though the full list was just bound. This runs after
            // the row check so it overrides the Visible = true set there.
            if(ultraTextEditor1.Text == string.Empty)
                GeneratedultraGrid.Visible = false;

            // Raised after every reload, including the one set off when PickActiveRow clears the
            // text.
            if (_SearchingProduct != null)
                _SearchingProduct(this, new EventArgs());
        }

        void GetProduct()
        {
            if ( mWithQuantity )
            {
                var frm = new QuantityForm();
                // A new handler is attached to each new dialog instance, so it runs only for that
                // dialog.
                frm.FormClosing += new FormClosingEventHandler( QtyForm_FormClosing );
                // ShowDialog blocks until the form closes, so mQuantity is set before the
                // selection is raised. If the form closes without mAccept, mQuantity keeps its
                // earlier value and no row is picked.
                frm.ShowDialog( );
                if ( frm.mAccept )
                    PickActiveRow();
            }
            else
                PickActiveRow();
        }
        /// <summary>
        /// The order matters here. The row is stored and both events are raised before the grid is
        /// hidden and the search text is reset.
        /// </summary>
        void PickActiveRow( )
        {
            // ActiveRow must be set and must wrap a ReceivingDetail, or this line throws.
            mReceivingDetail = ( ReceivingDetail ) GeneratedultraGrid.ActiveRow.ListObject;

            // mReceivingDetail is assigned first so _GetProduct handlers can read it.
            if ( _GetProduct != null )
                _GetProduct( this, new EventArgs() );

            if ( ProductSelected != null )
            {
                ProductSelected(this, new NonInventoryProductSelectedEventArgs( mReceivingDetail ) );
            }

            // Hidden here as well as by the empty-text reload, so the grid is already hidden while
            // that reload runs.
            GeneratedultraGrid.Visible = false;
            // Clearing the text fires ValueChanged, which reruns LoadProducts with empty text.
            ultraTextEditor1.Text = string.Empty;
            ultraTextEditor1.Focus( );
        }

        /// <summary>
        /// Reads the dialog's values while it closes. A close without mAccept returns early and
        /// leaves mQuantity as it was.
        /// </summary>
        void QtyForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            var frm = ( QuantityForm ) sender;
            if ( !frm.mAccept )
                return;

            mQuantity = frm.mQuantity;
        }

        private void GeneratedultraGrid_InitializeLayout( object sender, InitializeLayoutEventArgs e )
        {
            ThemeUtil.UltraGridThemeColor( sender, e );
            e.Layout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Appearance.FontData.SizeInPoints = float.Parse( "12" );

        }

        /// <summary>
        /// Down moves focus into the grid. The arrow keys then move the active row there, and Enter
        /// is handled by GeneratedultraGrid_KeyDown.
        /// </summary>
        private void ultraTextEditor1_KeyDown( object sender, KeyEventArgs e )
        {
            if ( e.KeyCode == Keys.Down )
                GeneratedultraGrid.Focus();

            // F2 reloads from the database and shows every item, whatever has been typed.
            if ( e.KeyCode == Keys.F2 )
            {
                GeneratedultraGrid.Visible = true;
                var i = new ReceivingDetailCriteria( );
                noninventory = ReceivingDetailDB.GetNonInventoryList(); ;
                GeneratedultraGrid.SetDataBinding( noninventory, null, true );
                GeneratedultraGrid.Refresh( );
            }

            // Escape only hides the grid and leaves the typed text in place. Both F2 and Escape
            // raise _SearchingProduct.
            if ( e.KeyCode == Keys.F2 || e.KeyCode == Keys.Escape )
            {
                if(e.KeyCode == Keys.Escape)
                    GeneratedultraGrid.Visible = false;

                if ( _SearchingProduct != null )
                    _SearchingProduct( this, new EventArgs() );
            }
        }

        private void GeneratedultraGrid_DoubleClickRow( object sender, DoubleClickRowEventArgs e )
        {
            // Index -1 marks a row that is not tied to a list item, so there is nothing to pick.
            if ( e.Row.Index == -1 )
                return;

            // GetProduct acts on the grid's ActiveRow and does not read e.Row.
            GetProduct( );
        }

        private void GeneratedultraGrid_KeyDown( object sender, KeyEventArgs e )
        {
            // Guards PickActiveRow, which would throw on a null ActiveRow or on a row without a
            // list item.
            if ( GeneratedultraGrid.ActiveRow == null || GeneratedultraGrid.ActiveRow.Index == -1 )
                return;

            if ( e.KeyCode == Keys.Return )
            {
                GetProduct( );
            }
        }

        private void ultraTextEditor1_ValueChanged( object sender, EventArgs e )
        {
            LoadProducts( );
        }

        private void ultraTextEditor1_KeyPress( object sender, KeyPressEventArgs e )
        {
            // Enter picks only when the grid is shown and has rows. The pick relies on the active row set by
            // LoadProducts.
            if ( Convert.ToInt32( e.KeyChar ) == 13 ) // enter
            {
                if ( GeneratedultraGrid.Visible && GeneratedultraGrid.Rows.Count > 0 )
                {
                    GetProduct( );
                }
           
            }
        }

        /// <summary>
        /// This is the handler attached to InitializeLayout, and it only applies the theme. The
        /// filter row therefore stays enabled through the designer's AllowRowFiltering and
        /// FilterUIType settings.
        /// </summary>
        private void GeneratedultraGrid_InitializeLayout_1( object sender, InitializeLayoutEventArgs e )
        {
            ThemeUtil.UltraGridThemeColor( sender, e );
        }

        #region Designer-generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // Disposes only the designer's component container. The child controls are disposed
            // through base.Dispose.
            if ( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }
        ///// <summary>
        ///// Required method for Designer support - do not modify
        ///// the contents of this method with the code editor.
        ///// </summary>
        private void InitializeComponent( )
        {
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn47 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn48 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mReceivingDetailId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn49 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mSupplier");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn50 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mReceivingNo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn51 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mQuantity");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn52 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mProductName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn53 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mUnitName");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.GeneratedultraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GeneratedultraGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTextEditor1
            // 
            appearance2.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 166 ) ) ) ), ( ( int )( ( ( byte )( 166 ) ) ) ), ( ( int )( ( ( byte )( 166 ) ) ) ) );
            this.ultraTextEditor1.Appearance = appearance2;
            this.ultraTextEditor1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraTextEditor1.Font = new System.Drawing.Font( "Tahoma",10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.ultraTextEditor1.Location = new System.Drawing.Point( 0, 0 );
            this.ultraTextEditor1.Name = "ultraTextEditor1";
            this.ultraTextEditor1.NullText = "Search Non-Inventory Item";
            this.ultraTextEditor1.Size = new System.Drawing.Size( 707, 25 );
            this.ultraTextEditor1.TabIndex = 176;
            this.ultraTextEditor1.ValueChanged += new System.EventHandler( this.ultraTextEditor1_ValueChanged );
            this.ultraTextEditor1.KeyDown += new System.Windows.Forms.KeyEventHandler( this.ultraTextEditor1_KeyDown );
            this.ultraTextEditor1.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.ultraTextEditor1_KeyPress );
            // 
            // GeneratedultraGrid
            // 
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.GeneratedultraGrid.DisplayLayout.Appearance = appearance11;
            this.GeneratedultraGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridColumn47.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance16.TextHAlignAsString = "Center";
            ultraGridColumn47.CellAppearance = appearance16;
            ultraGridColumn47.Format = "N2";
            ultraGridColumn47.Header.VisiblePosition = 0;
            ultraGridColumn47.Hidden = true;
            ultraGridColumn47.RowLayoutColumnInfo.OriginX = 16;
            ultraGridColumn47.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn47.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn47.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn48.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn48.Header.VisiblePosition = 1;
            ultraGridColumn48.Hidden = true;
            ultraGridColumn49.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn49.Header.Caption = "Supplier";
            ultraGridColumn49.Header.VisiblePosition = 2;
            ultraGridColumn49.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(191, 25);
            ultraGridColumn50.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn50.Header.Caption = "R.R No";
            ultraGridColumn50.Header.VisiblePosition = 3;
            ultraGridColumn50.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn50.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn50.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(114, 25);
            ultraGridColumn50.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn50.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn51.Header.Caption = "Quantity";
            ultraGridColumn51.Header.VisiblePosition = 4;
            ultraGridColumn51.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(71, 0);
            ultraGridColumn52.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn52.Header.Caption = "Item Description";
            ultraGridColumn52.Header.VisiblePosition = 5;
            ultraGridColumn52.RowLayoutColumnInfo.OriginX = 14;
            ultraGridColumn52.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn52.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(210, 25);
            ultraGridColumn52.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn52.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn53.Header.Caption = "Unit";
            ultraGridColumn53.Header.VisiblePosition = 6;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn47,
            ultraGridColumn48,
            ultraGridColumn49,
            ultraGridColumn50,
            ultraGridColumn51,
            ultraGridColumn52,
            ultraGridColumn53});
            ultraGridBand1.UseRowLayout = true;
            this.GeneratedultraGrid.DisplayLayout.BandsSerializer.Add( ultraGridBand1 );
            this.GeneratedultraGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.GeneratedultraGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.SystemColors.Window;
            this.GeneratedultraGrid.DisplayLayout.GroupByBox.Appearance = appearance3;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.GeneratedultraGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.GeneratedultraGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.GeneratedultraGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.GeneratedultraGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            this.GeneratedultraGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.GeneratedultraGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.GeneratedultraGrid.DisplayLayout.Override.ActiveCellAppearance = appearance6;
            appearance7.BackColor = System.Drawing.SystemColors.Highlight;
            appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.GeneratedultraGrid.DisplayLayout.Override.ActiveRowAppearance = appearance7;
            this.GeneratedultraGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.GeneratedultraGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.GeneratedultraGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            this.GeneratedultraGrid.DisplayLayout.Override.CardAreaAppearance = appearance8;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.GeneratedultraGrid.DisplayLayout.Override.CellAppearance = appearance9;
            this.GeneratedultraGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.GeneratedultraGrid.DisplayLayout.Override.CellPadding = 0;
            this.GeneratedultraGrid.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
            this.GeneratedultraGrid.DisplayLayout.Override.FilterOperatorDefaultValue = Infragistics.Win.UltraWinGrid.FilterOperatorDefaultValue.Contains;
            this.GeneratedultraGrid.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance12.BackColor = System.Drawing.SystemColors.Control;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            this.GeneratedultraGrid.DisplayLayout.Override.GroupByRowAppearance = appearance12;
            appearance13.TextHAlignAsString = "Left";
            this.GeneratedultraGrid.DisplayLayout.Override.HeaderAppearance = appearance13;
            this.GeneratedultraGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.GeneratedultraGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            this.GeneratedultraGrid.DisplayLayout.Override.RowAppearance = appearance14;
            this.GeneratedultraGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance15.BackColor = System.Drawing.SystemColors.ControlLight;
            this.GeneratedultraGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance15;
            this.GeneratedultraGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.GeneratedultraGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GeneratedultraGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.GeneratedultraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GeneratedultraGrid.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.GeneratedultraGrid.Location = new System.Drawing.Point( 0, 25 );
            this.GeneratedultraGrid.Name = "GeneratedultraGrid";
            this.GeneratedultraGrid.Size = new System.Drawing.Size( 707, 281 );
            this.GeneratedultraGrid.TabIndex = 186;
            this.GeneratedultraGrid.Text = "ultraGrid1";
            this.GeneratedultraGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler( this.GeneratedultraGrid_InitializeLayout_1 );
            this.GeneratedultraGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler( this.GeneratedultraGrid_DoubleClickRow );
            this.GeneratedultraGrid.KeyDown += new System.Windows.Forms.KeyEventHandler( this.GeneratedultraGrid_KeyDown );
            // 
            // SearchNonInventoryProductUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.GeneratedultraGrid );
            this.Controls.Add( this.ultraTextEditor1 );
            this.Name = "SearchNonInventoryProductUserControl";
            this.Size = new System.Drawing.Size( 707, 306 );
            ( ( System.ComponentModel.ISupportInitialize )( this.ultraTextEditor1 ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.GeneratedultraGrid ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout( );

        }
        #endregion
    }
}
