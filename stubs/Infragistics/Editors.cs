// Stand-in for Infragistics.Win.UltraWinEditors: the text editor and editor buttons, written from
// this repository's callers only.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        public UltraTextEditor()
        {
            ButtonsRight = new EditorButtonsCollection(this, button => EditorButtonClick?.Invoke(this, new EditorButtonEventArgs(button)));
        }

        /// <summary>Fires whenever the text changes.</summary>
        public event EventHandler ValueChanged;
        public event EditorButtonEventHandler EditorButtonClick;

        public Appearance Appearance { get; set; } = new Appearance();
        /// <summary>Prompt for an empty editor; not drawn.</summary>
        public string NullText { get; set; }
        /// <summary>Editor buttons, offered on the editor's right-click menu.</summary>
        public EditorButtonsCollection ButtonsRight { get; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class EditorButton
    {
        public EditorButton(string key) { Key = key; }
        public string Key { get; }
        public string Text { get; set; }
    }

    /// <summary>An editor's buttons: each is an item of the owner's context menu that raises EditorButtonClick.</summary>
    public class EditorButtonsCollection : Collection<EditorButton>
    {
        private readonly Control owner;
        private readonly Action<EditorButton> click;

        internal EditorButtonsCollection(Control owner, Action<EditorButton> click)
        {
            this.owner = owner;
            this.click = click;
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            if (owner.ContextMenuStrip == null) owner.ContextMenuStrip = new ContextMenuStrip();
            owner.ContextMenuStrip.Items.Insert(index, new ToolStripMenuItem(item.Text ?? item.Key, null, (sender, e) => click(item)));
        }
    }

    public class EditorButtonEventArgs : EventArgs
    {
        public EditorButtonEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);
}
