using System;
using System.Windows.Forms;

namespace Vellaza.Pelnonix.Controls
{
    /// <summary>
    /// The "&lt;" button at the side of a list; a click raises _ExpandPanel, on which the form
    /// opens its edit panel.
    /// </summary>
    public class LeftArrow : UserControl
    {
        public event EventHandler _ExpandPanel;

        public LeftArrow()
        {
            Button button = new Button { Dock = DockStyle.Fill, FlatStyle = FlatStyle.Flat, Text = "<" };
            button.Click += (s, e) => _ExpandPanel?.Invoke(this, EventArgs.Empty);
            this.Controls.Add(button);
            this.Size = new System.Drawing.Size(20, 60);
        }
    }
}
