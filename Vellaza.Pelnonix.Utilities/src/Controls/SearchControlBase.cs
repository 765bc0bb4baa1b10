using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Vellaza.Pelnonix.Controls
{
    /// <summary>
    /// A search box over a result grid. Typing lists the matches in mUltraGrid, which shows only
    /// while there are matches; double-clicking a row, or Enter on the first one, picks it and
    /// hides the grid. The host gets OnSearching after every change of the grid (it docks the
    /// control to Fill while the grid shows) and OnPicked after a pick.
    /// </summary>
    public abstract class SearchControlBase : UserControl
    {
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Top };
        private bool picking;

        protected SearchControlBase()
        {
            mUltraGrid = new UltraGrid { Dock = DockStyle.Fill, Visible = false };
            // The results are for picking: a click selects a row, and no cell is edited.
            mUltraGrid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            mUltraGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            Controls.Add(mUltraGrid);
            Controls.Add(textBox);
            Height = textBox.Height;

            textBox.TextChanged += (s, e) => { if (!picking) ShowMatches(); };
            textBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && mUltraGrid.Visible) Pick(mUltraGrid.Rows[0].ListObject);
            };
            mUltraGrid.DoubleClickRow += (s, e) => Pick(e.Row.ListObject);
        }

        public UltraGrid mUltraGrid { get; }
        public bool mViewProductList { get; set; }

        /// <summary>
        /// The items whose code or name contains text.
        /// </summary>
        protected abstract IList Find(string text);
        protected abstract string PickedText(object item);
        protected abstract void OnPicked(object item);
        protected abstract void OnSearching();

        protected static bool Matches(string code, string name, string text)
        {
            return (code ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0
                || (name ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void ShowMatches()
        {
            IList items = textBox.Text.Trim().Length == 0 ? new ArrayList() : Find(textBox.Text.Trim());
            mUltraGrid.SetDataBinding(items, null, true);
            mUltraGrid.Refresh();
            SetGridVisible(items.Count > 0);
        }

        /// <summary>
        /// The box then shows the picked item's text, without searching again.
        /// </summary>
        private void Pick(object item)
        {
            picking = true;
            textBox.Text = PickedText(item);
            picking = false;
            SetGridVisible(false);
            OnPicked(item);
        }

        private void SetGridVisible(bool visible)
        {
            mUltraGrid.Visible = visible;
            OnSearching();
            if (!visible) Height = textBox.Height;
        }
    }
}
