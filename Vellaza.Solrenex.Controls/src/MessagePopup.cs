using System;
using System.Windows.Forms;

namespace Vellaza.Solrenex.Controls
{
    /// <summary>
    /// A small window that shows one message until OK is pressed. Only the product form names it (as an
    /// alias), and nothing calls it yet.
    /// </summary>
    public partial class MessagePopup : Form
    {
        public MessagePopup(string message)
        {
            InitializeComponent();
            Messagelabel.Text = message;
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
