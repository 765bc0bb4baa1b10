// Stand-in for the Infragistics UltraCombo: a ComboBox filled with the bound list's items, written
// from this repository's callers only.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Value is the ValueMember of the row whose DisplayMember text equals the combo's Text, so it
    /// is null when the text matches no row. A Value set from code that matches no row is shown as
    /// text and handed back while that text stays.
    /// </summary>
    public class UltraCombo : ComboBox, ISupportInitialize
    {
        private AutoCompleteMode autoCompleteMode;
        private object unmatchedValue;
        private object lastValue;
        // Set while the combo changes its own items or selection, so ValueChanged fires once.
        private bool changing;

        public UltraCombo()
        {
            ButtonsRight = new EditorButtonsCollection(this, button => EditorButtonClick?.Invoke(this, new EditorButtonEventArgs(button)));
        }

        public event EventHandler ValueChanged;
        public event InitializeLayoutEventHandler InitializeLayout;
        public event EditorButtonEventHandler EditorButtonClick;

        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
        public new object DataSource { get; private set; }
        public RowsCollection Rows { get; private set; } = new RowsCollection();
        public new string ValueMember { get; set; }
        /// <summary>Editor buttons, offered on the combo's right-click menu.</summary>
        public EditorButtonsCollection ButtonsRight { get; }
        /// <summary>Colours while focused (BackColor is applied on Enter and Leave).</summary>
        public Appearance Appearance { get; set; } = new Appearance();
        public CharacterCasing CharacterCasing { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public bool ReadOnly { get; set; }

        public new AutoCompleteMode AutoCompleteMode
        {
            get { return autoCompleteMode; }
            set
            {
                autoCompleteMode = value;
                base.AutoCompleteSource = AutoCompleteSource.ListItems;
                base.AutoCompleteMode = (System.Windows.Forms.AutoCompleteMode)value;
            }
        }

        public object Value
        {
            get
            {
                int i = MatchingIndex();
                if (i >= 0) return ValueOf(Items[i]);
                return unmatchedValue != null && Text == unmatchedValue.ToString() ? unmatchedValue : null;
            }
            set
            {
                int i = -1;
                for (int k = 0; value != null && k < Items.Count && i < 0; k++)
                    if (Same(ValueOf(Items[k]), value)) i = k;
                changing = true;
                unmatchedValue = i < 0 ? value : null;
                SelectedIndex = i;
                if (i < 0) Text = value == null ? string.Empty : value.ToString();
                changing = false;
                CheckValueChanged();
            }
        }

        public UltraGridRow SelectedRow
        {
            get
            {
                int i = MatchingIndex();
                return i >= 0 && i < Rows.Count ? Rows[i] : null;
            }
            set { Value = value == null ? null : ValueOf(value.ListObject); }
        }

        public UltraGridRow ActiveRow { get { return SelectedRow; } }

        public void SetDataBinding(object dataSource, string dataMember, bool hideNewColumns)
        {
            SetDataBinding(dataSource, dataMember, hideNewColumns, false);
        }

        /// <summary>Fills the list with the items of dataSource; a Value that is still in the list stays.</summary>
        public void SetDataBinding(object dataSource, string dataMember, bool hideNewColumns, bool hideNewBands)
        {
            object value = Value;
            DataSource = dataSource;
            UltraGridBand band = DisplayLayout.Band0;
            Rows = new RowsCollection(band, band.Bind(dataSource, hideNewColumns), null);
            InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
            changing = true;
            BeginUpdate();
            Items.Clear();
            Items.AddRange(Rows.Select(r => r.ListObject).ToArray());
            EndUpdate();
            changing = false;
            if (value != null && Items.Cast<object>().Any(item => Same(ValueOf(item), value))) Value = value;
            else CheckValueChanged();
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            CheckValueChanged();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            CheckValueChanged();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor;
        }

        // ReadOnly: keys are seen by handlers but change nothing, and the list does not stay open.
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (ReadOnly && e.KeyCode != Keys.Tab) e.SuppressKeyPress = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (ReadOnly) e.Handled = true;
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (ReadOnly) BeginInvoke((Action)(() => DroppedDown = false));
        }

        /// <summary>The selected item if its text is the combo's text, else the first item with that text.</summary>
        private int MatchingIndex()
        {
            if (string.IsNullOrEmpty(Text)) return -1;
            if (SelectedIndex >= 0 && GetItemText(SelectedItem) == Text) return SelectedIndex;
            return FindStringExact(Text);
        }

        private object ValueOf(object item)
        {
            return string.IsNullOrEmpty(ValueMember) ? item : TypeDescriptor.GetProperties(item)[ValueMember]?.GetValue(item);
        }

        private static bool Same(object a, object b)
        {
            return a == null ? b == null : b != null && (a.Equals(b) || a.ToString() == b.ToString());
        }

        private void CheckValueChanged()
        {
            if (changing) return;
            object value = Value;
            if (Same(value, lastValue)) return;
            lastValue = value;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
