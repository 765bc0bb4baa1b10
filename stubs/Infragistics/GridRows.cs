// Stand-in for the Infragistics grid rows, cells and grid events, written from this repository's
// callers only. Rows belong to an UltraGrid (with a DataGridView row behind them) or to an
// UltraCombo (no view row).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Wraps each item of a bound list in a row whose cells read and write that item. Rows take
    /// their index from list order. A row made for an UltraGrid asks the grid for its
    /// DataGridViewRow, while combo rows have none, so their setters only store values. A cell is
    /// created on first use for each column and kept. Its Value goes through the column's
    /// PropertyDescriptor, or through a private field when the column has none. Store converts
    /// incoming values, turning DBNull, or an empty string for a non-string property, into null.
    /// Setting Value, Activation, Style or Hidden passes the change on to the grid when there is
    /// one.
    /// </summary>
    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        internal readonly List<UltraGridRow> List = new List<UltraGridRow>();

        internal RowsCollection() { }

        /// <summary>One row per item of list, in list order.</summary>
        internal RowsCollection(UltraGridBand band, IList list, UltraGrid grid)
        {
            foreach (object item in list)
                List.Add(new UltraGridRow(this, List.Count, band, item, grid));
        }

        public int Count { get { return List.Count; } }
        public UltraGridRow this[int index] { get { return List[index]; } }

        public IEnumerator<UltraGridRow> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraGridRow
    {
        private readonly RowsCollection owner;
        private Appearance appearance;
        private bool hidden;

        internal UltraGridRow(RowsCollection owner, int index, UltraGridBand band, object listObject, UltraGrid grid)
        {
            this.owner = owner;
            Index = index;
            Band = band;
            ListObject = listObject;
            Grid = grid;
            Cells = new CellsCollection(this);
        }

        internal UltraGrid Grid { get; }
        /// <summary>The view row showing this row; null for combo rows and rows of an old binding.</summary>
        internal DataGridViewRow GridRow { get { return Grid?.ViewRow(this); } }

        public object ListObject { get; }
        public int Index { get; }
        public UltraGridBand Band { get; }
        public CellsCollection Cells { get; }
        /// <summary>The stand-in has no filter row, so no row is ever filtered out.</summary>
        public bool IsFilteredOut { get { return false; } }

        public bool Hidden
        {
            get { return hidden; }
            set
            {
                hidden = value;
                if (GridRow != null) Grid.SetRowVisible(GridRow, !value);
            }
        }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }

        internal Appearance AppearanceIfSet { get { return appearance; } }

        public UltraGridRow GetSibling(SiblingRow sibling)
        {
            int i = Index + (sibling == SiblingRow.Next ? 1 : -1);
            return i >= 0 && i < owner.Count ? owner[i] : null;
        }
    }

    /// <summary>The cells of a row. A cell object is made once per column and kept.</summary>
    public class CellsCollection
    {
        private readonly UltraGridRow row;
        private readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();

        internal CellsCollection(UltraGridRow row) { this.row = row; }

        public int Count { get { return row.Band.Columns.Count; } }
        public UltraGridCell this[string key] { get { return this[row.Band.Columns[key]]; } }
        public UltraGridCell this[int index] { get { return this[row.Band.Columns[index]]; } }

        public UltraGridCell this[UltraGridColumn column]
        {
            get
            {
                UltraGridCell cell;
                if (!cells.TryGetValue(column, out cell)) cells[column] = cell = new UltraGridCell(row, column);
                return cell;
            }
        }

        public bool Exists(string key) { return row.Band.Columns.Exists(key); }

        internal UltraGridCell Cached(UltraGridColumn column)
        {
            UltraGridCell cell;
            cells.TryGetValue(column, out cell);
            return cell;
        }
    }

    public class UltraGridCell
    {
        private Appearance appearance;
        private object unboundValue;
        private Activation activation;
        private ColumnStyle style;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            Row = row;
            Column = column;
        }

        public UltraGridRow Row { get; }
        public UltraGridColumn Column { get; }
        public UltraGridBand Band { get { return Row.Band; } }
        /// <summary>
        /// Fixed true in this stub; Infragistics gives false for cells that are not data cells,
        /// such as those of a filter row.
        /// </summary>
        public bool IsDataCell { get { return true; } }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }

        internal Appearance AppearanceIfSet { get { return appearance; } }

        /// <summary>The bound property's value as it is, not formatted.</summary>
        public object Value
        {
            get { return Column.Property != null ? Column.Property.GetValue(Row.ListObject) : unboundValue; }
            set
            {
                Store(value);
                Row.Grid?.ShowValue(this);
            }
        }

        public string Text
        {
            get { return GridCell != null ? Convert.ToString(GridCell.FormattedValue) : Convert.ToString(Value); }
        }

        public Activation Activation
        {
            get { return activation; }
            set
            {
                activation = value;
                Row.Grid?.ApplyCellState(this);
            }
        }

        public ColumnStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                Row.Grid?.ApplyCellState(this);
            }
        }

        public bool IsInEditMode { get { return Row.Grid != null && Row.Grid.ActiveCell == this && Row.Grid.IsInEditMode; } }
        public bool CanEnterEditMode { get { return GridCell != null && !GridCell.ReadOnly; } }
        public EmbeddableEditorBase EditorResolved
        {
            get { return new EmbeddableEditorBase(GridCell?.DataGridView?.EditingControl as TextBoxBase); }
        }

        public void Activate() { Row.Grid?.ActivateCell(this); }

        internal DataGridViewCell GridCell { get { return Row.GridRow?.Cells[Column.Index]; } }

        /// <summary>Writes value into the bound item, converted to the property's type.</summary>
        internal void Store(object value)
        {
            PropertyDescriptor property = Column.Property;
            if (property == null) { unboundValue = value; return; }
            if (property.IsReadOnly) return;
            Type type = System.Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (value is DBNull || value is string && (string)value == "" && type != typeof(string)) value = null;
            if (value != null && !type.IsInstanceOfType(value)) value = Convert.ChangeType(value, type);
            property.SetValue(Row.ListObject, value);
        }
    }

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
        public UltraGridLayout Layout { get; }
    }

    public class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; }
    }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; }
    }

    public class DoubleClickRowEventArgs : EventArgs
    {
        public DoubleClickRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; }
    }

    public class BeforeRowsDeletedEventArgs : CancelEventArgs
    {
        public BeforeRowsDeletedEventArgs(UltraGridRow[] rows) { Rows = rows; }
        public UltraGridRow[] Rows { get; }
    }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);
}
