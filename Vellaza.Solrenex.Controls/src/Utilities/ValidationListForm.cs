using System;
using System.Windows.Forms;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Utilities
{
    /// <summary>
    /// Lists the rules a record broke when it was saved; set mBrokenRules, then ShowDialog.
    /// </summary>
    public partial class ValidationListForm : Form
    {
        public ValidationListForm()
        {
            InitializeComponent();
        }

        public BrokenRulesCollection mBrokenRules { get; set; }

        private void ValidationListForm_Load(object sender, EventArgs e)
        {
            BrokenRulesdataGridView.DataSource = mBrokenRules;
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
