/*
 * Modal dialog that collects a reason for cancelling. OK accepts only non-blank text: it stores
 * the trimmed text in mMessage, sets m_Confirm and closes. Cancel or Esc closes the dialog and
 * leaves both properties untouched. Callers read the two properties after ShowDialog returns.
 */
using System;
using System.Windows.Forms;

namespace Vellaza.Pelnonix.Utilities
{
    /// <summary>
    /// Asks the reason for cancelling a transaction. OK sets m_Confirm and mMessage; closing
    /// otherwise leaves m_Confirm false.
    /// </summary>
    public class RemarksCancelled : Form
    {
        private Label label1;
        private TextBox RemarkstextBox;
        private Button OKbutton;
        private Button Cancelbutton;

        public bool m_Confirm { get; set; }
        public string mMessage { get; set; }

        public RemarksCancelled()
        {
            InitializeComponent();
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            // Text made only of spaces counts as empty, and the dialog stays open for another try.
            if (RemarkstextBox.Text.Trim() == string.Empty)
            {
                MessageUtil.Message("Please enter the remarks.");
                return;
            }
            m_Confirm = true;
            // The text is stored trimmed, so "  late  " becomes "late".
            mMessage = RemarkstextBox.Text.Trim();
            this.Close();
        }

        private void Cancelbutton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label { Text = "Remarks:", Location = new System.Drawing.Point(12, 9), AutoSize = true };
            this.RemarkstextBox = new TextBox { Location = new System.Drawing.Point(12, 27), Size = new System.Drawing.Size(300, 80), Multiline = true, TabIndex = 0 };
            this.OKbutton = new Button { Text = "OK", Location = new System.Drawing.Point(156, 115), Size = new System.Drawing.Size(75, 23), TabIndex = 1 };
            this.Cancelbutton = new Button { Text = "Cancel", Location = new System.Drawing.Point(237, 115), Size = new System.Drawing.Size(75, 23), TabIndex = 2 };
            this.OKbutton.Click += new EventHandler(this.OKbutton_Click);
            this.Cancelbutton.Click += new EventHandler(this.Cancelbutton_Click);

            this.CancelButton = this.Cancelbutton;
            this.ClientSize = new System.Drawing.Size(324, 150);
            this.Controls.AddRange(new Control[] { this.label1, this.RemarkstextBox, this.OKbutton, this.Cancelbutton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemarksCancelled";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cancelled Remarks";
        }
    }
}
