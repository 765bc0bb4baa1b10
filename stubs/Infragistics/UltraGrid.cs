// Stand-in for the Infragistics UltraGrid: a DataGridView inside a UserControl, written from this
// repository's callers only. Rows follow the bound list's order (columns are not sortable), so a
// row's Index is also its view row's index.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGrid : UserControl, ISupportInitialize
    {
        private readonly DataGridView view = new DataGridView();
        private IList boundList;
        private bool hideNewColumns;
        // Set while the stand-in itself writes cell values, so those are not taken for user edits.
        private bool loading;

        public UltraGrid()
        {
            view.Dock = DockStyle.Fill;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.RowHeadersVisible = false;
            view.BackgroundColor = SystemColors.Window;
            view.CellFormatting += View_CellFormatting;
            view.CellValueChanged += View_CellValueChanged;
            view.CurrentCellDirtyStateChanged += View_CurrentCellDirtyStateChanged;
            view.CellContentClick += View_CellContentClick;
            view.CellDoubleClick += View_CellDoubleClick;
            view.KeyDown += View_KeyDown;
            view.KeyPress += (sender, e) => OnKeyPress(e);
            Controls.Add(view);
        }

        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;
        public event CellEventHandler AfterCellUpdate;
        public event CellEventHandler ClickCellButton;
        public event DoubleClickRowEventHandler DoubleClickRow;
        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;

        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
        /// <summary>The object given to SetDataBinding, as it was given.</summary>
        public object DataSource { get; private set; }
        public RowsCollection Rows { get; private set; } = new RowsCollection();

        public UltraGridRow ActiveRow
        {
            get
            {
                int i = view.CurrentCell == null ? -1 : view.CurrentCell.RowIndex;
                return i >= 0 && i < Rows.Count ? Rows[i] : null;
            }
            set
            {
                DataGridViewRow row = value?.GridRow;
                view.CurrentCell = row?.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
            }
        }

        public UltraGridCell ActiveCell
        {
            get
            {
                UltraGridRow row = ActiveRow;
                return row == null ? null : row.Cells[view.CurrentCell.ColumnIndex];
            }
        }

        internal bool IsInEditMode { get { return view.IsCurrentCellInEditMode; } }

        public void SetDataBinding(object dataSource, string dataMember, bool hideNewColumns)
        {
            SetDataBinding(dataSource, dataMember, hideNewColumns, false);
        }

        /// <summary>
        /// Shows the items of dataSource, one row each: InitializeLayout fires, the columns are
        /// built from the band, then InitializeRow fires for every row.
        /// </summary>
        public void SetDataBinding(object dataSource, string dataMember, bool hideNewColumns, bool hideNewBands)
        {
            // A cell still in edit belongs to the rows about to be replaced: it is committed first.
            if (view.IsCurrentCellInEditMode && !view.EndEdit()) view.CancelEdit();
            view.CurrentCell = null;
            this.hideNewColumns = hideNewColumns;
            DataSource = dataSource;
            // Only Band0 is bound: dataMember and hideNewBands are ignored, whereas the real grid
            // uses dataMember to pick a list inside the source and shows child bands.
            UltraGridBand band = DisplayLayout.Band0;
            boundList = band.Bind(dataSource, hideNewColumns);
            Rows = new RowsCollection(band, boundList, this);
            InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));

            loading = true;
            view.Rows.Clear();
            view.Columns.Clear();
            ApplyLayout();
            foreach (UltraGridColumn column in band.Columns)
                view.Columns.Add(NewViewColumn(column));
            if (DisplayLayout.AutoFitStyle == AutoFitStyle.ExtendLastColumn)
            {
                DataGridViewColumn last = view.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                if (last != null) last.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            var viewRows = new List<DataGridViewRow>();
            foreach (UltraGridRow row in Rows)
            {
                var viewRow = new DataGridViewRow();
                viewRow.CreateCells(view, band.Columns.Select(c => c.Property?.GetValue(row.ListObject)).ToArray());
                viewRows.Add(viewRow);
            }
            view.Rows.AddRange(viewRows.ToArray());
            loading = false;

            foreach (UltraGridRow row in Rows)
                InitializeRow?.Invoke(this, new InitializeRowEventArgs(row));
        }

        /// <summary>Reads every cell again from its bound item, then repaints.</summary>
        public override void Refresh()
        {
            loading = true;
            foreach (UltraGridRow row in Rows)
                foreach (UltraGridColumn column in row.Band.Columns)
                    if (column.Property != null) row.GridRow.Cells[column.Index].Value = column.Property.GetValue(row.ListObject);
            loading = false;
            base.Refresh();
        }

        public new bool Focus() { return view.Focus(); }

        public bool PerformAction(UltraGridAction action)
        {
            return PerformAction(action, false, false);
        }

        /// <summary>
        /// shift and control are ignored here; in the real grid they make the action behave as if
        /// those keys were held.
        /// </summary>
        public bool PerformAction(UltraGridAction action, bool shift, bool control)
        {
            DataGridViewCell current = view.CurrentCell;
            if (current == null) return false;
            if (action == UltraGridAction.EnterEditMode) return view.BeginEdit(true);

            // NextCell / PrevCell: the next visible cell in reading order, across rows.
            int step = action == UltraGridAction.NextCell ? 1 : -1;
            int col = current.ColumnIndex, row = current.RowIndex;
            while (true)
            {
                col += step;
                if (col >= view.ColumnCount) { col = 0; row++; }
                if (col < 0) { col = view.ColumnCount - 1; row--; }
                if (row < 0 || row >= view.RowCount) return false;
                if (view.Columns[col].Visible && view.Rows[row].Visible)
                {
                    view.CurrentCell = view[col, row];
                    return true;
                }
            }
        }

        /// <summary>
        /// Both are empty here, whereas the real grid holds back layout work from BeginInit until
        /// EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        internal DataGridViewRow ViewRow(UltraGridRow row)
        {
            return row.Index < Rows.Count && Rows[row.Index] == row && row.Index < view.Rows.Count ? view.Rows[row.Index] : null;
        }

        internal void ShowValue(UltraGridCell cell)
        {
            DataGridViewCell viewCell = cell.GridCell;
            if (viewCell == null) return;
            loading = true;
            viewCell.Value = cell.Value;
            loading = false;
        }

        /// <summary>A Button style turns the cell into a button; a restricted Activation makes it read-only.</summary>
        internal void ApplyCellState(UltraGridCell cell)
        {
            DataGridViewRow row = cell.Row.GridRow;
            if (row == null) return;
            int i = cell.Column.Index;
            if (cell.Style == ColumnStyle.Button && !(row.Cells[i] is DataGridViewButtonCell))
            {
                loading = true;
                row.Cells[i] = new DataGridViewButtonCell { Value = cell.Value };
                loading = false;
            }
            // Every Activation but AllowEdit just makes the cell read-only here, where the real
            // grid treats them apart, for example greying out disabled cells.
            if (cell.Activation != Activation.AllowEdit) row.Cells[i].ReadOnly = true;
        }

        internal void SetRowVisible(DataGridViewRow row, bool visible)
        {
            if (!visible && view.CurrentCell != null && view.CurrentCell.RowIndex == row.Index) view.CurrentCell = null;
            row.Visible = visible;
        }

        internal void ActivateCell(UltraGridCell cell)
        {
            DataGridViewCell viewCell = cell.GridCell;
            if (viewCell != null && viewCell.Visible) view.CurrentCell = viewCell;
        }

        private void ApplyLayout()
        {
            UltraGridOverride settings = DisplayLayout.Override;
            // A grid whose code sets no CellClickAction (nor AllowUpdate) is a list to open or pick from:
            // its cells are not edited, so a double-click on any cell reaches DoubleClickRow.
            view.ReadOnly = settings.AllowUpdate == DefaultableBoolean.False
                || settings.AllowUpdate == DefaultableBoolean.Default && settings.CellClickAction == CellClickAction.Default;
            view.SelectionMode = settings.CellClickAction == CellClickAction.RowSelect
                ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
            view.EditMode = settings.CellClickAction == CellClickAction.RowSelect || settings.CellClickAction == CellClickAction.CellSelect
                ? DataGridViewEditMode.EditOnKeystrokeOrF2 : DataGridViewEditMode.EditOnEnter;
            view.AutoSizeColumnsMode = DisplayLayout.AutoFitStyle == AutoFitStyle.ResizeAllColumns
                ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            float size = DisplayLayout.Appearance.FontData.SizeInPoints;
            // Only the point size of FontData is used, on the control's own font family; the real
            // grid also applies its name and style settings.
            if (size > 0) view.Font = new Font(Font.FontFamily, size);
        }

        private static DataGridViewColumn NewViewColumn(UltraGridColumn column)
        {
            Type type = column.Property?.PropertyType ?? typeof(object);
            DataGridViewColumn viewColumn = type == typeof(bool) ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
            viewColumn.Name = column.Key;
            viewColumn.HeaderText = column.Header.Caption ?? column.Key;
            viewColumn.ValueType = type;
            viewColumn.Visible = !column.Hidden;
            viewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            viewColumn.ReadOnly = column.CellActivation != Activation.AllowEdit || column.Property == null || column.Property.IsReadOnly;
            viewColumn.DefaultCellStyle.Format = column.Format;
            if (column.NullText != null) viewColumn.DefaultCellStyle.NullValue = column.NullText;
            if (column.Width > 0) viewColumn.Width = column.Width;
            return viewColumn;
        }

        /// <summary>Row colours first, then the cell's own.</summary>
        private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= Rows.Count || e.ColumnIndex < 0) return;
            UltraGridRow row = Rows[e.RowIndex];
            Paint(row.AppearanceIfSet, e.CellStyle);
            Paint(row.Cells.Cached(row.Band.Columns[e.ColumnIndex])?.AppearanceIfSet, e.CellStyle);
        }

        private static void Paint(AppearanceBase appearance, DataGridViewCellStyle style)
        {
            // Only BackColor and ForeColor are carried over; the real grid also applies an
            // appearance's font, image and text alignment.
            if (appearance == null) return;
            if (!appearance.BackColor.IsEmpty) style.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty) style.ForeColor = appearance.ForeColor;
        }

        /// <summary>A user edit goes into the bound item before AfterCellUpdate fires.</summary>
        private void View_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (loading || e.RowIndex < 0 || e.RowIndex >= Rows.Count) return;
            UltraGridCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex];
            cell.Store(view[e.ColumnIndex, e.RowIndex].Value);
            AfterCellUpdate?.Invoke(this, new CellEventArgs(cell));
        }

        // A tick in a check box counts at once, not when the cell is left.
        private void View_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (view.CurrentCell is DataGridViewCheckBoxCell) view.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void View_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < Rows.Count && view[e.ColumnIndex, e.RowIndex] is DataGridViewButtonCell)
                ClickCellButton?.Invoke(this, new CellEventArgs(Rows[e.RowIndex].Cells[e.ColumnIndex]));
        }

        private void View_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < Rows.Count)
                DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(Rows[e.RowIndex]));
        }

        /// <summary>
        /// KeyDown reaches the grid's handlers first. Delete then asks BeforeRowsDeleted about the
        /// active row and, unless cancelled, removes its item from the bound list.
        /// </summary>
        private void View_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
            UltraGridRow row = ActiveRow;
            if (e.Handled || e.KeyCode != Keys.Delete || row == null) return;
            e.Handled = true;
            var args = new BeforeRowsDeletedEventArgs(new[] { row });
            BeforeRowsDeleted?.Invoke(this, args);
            if (args.Cancel) return;
            // Only the active row goes, with no confirmation prompt and whatever AllowDelete says;
            // the real grid deletes its selected rows and by default asks the user first.
            boundList.Remove(row.ListObject);
            // Rebinding fires InitializeLayout again and InitializeRow for every remaining row,
            // which the real grid does not do on a delete.
            SetDataBinding(DataSource, null, hideNewColumns);
        }
    }
}
