using System;
using System.Windows.Forms;

namespace Vellaza.Pelnonix.Controls
{
    /// <summary>
    /// The "&gt;" button at the side of the edit panel; a click raises _HidePanel, on which the
    /// form closes the panel.
    /// </summary>
    public class RightArrow : UserControl
    {
        public event EventHandler _HidePanel;

        public RightArrow()
        {
            Button button = new Button { Dock = DockStyle.Fill, FlatStyle = FlatStyle.Flat, Text = ">" };
            button.Click += (s, e) => _HidePanel?.Invoke(this, EventArgs.Empty);
            this.Controls.Add(button);
            this.Size = new System.Drawing.Size(20, 60);
        }
    }
}
