using System;
using System.Drawing;
using System.Windows.Forms;
using Vellaza.Pelnonix.Utilities.CustomControls;

namespace Vellaza.Pelnonix.Controls
{
    /// <summary>
    /// The page bar under a list: first, previous, next and last buttons, the page label, the page
    /// size ("ALL" or a count) and Refresh. Each button only raises its event; the form pages.
    /// </summary>
    public class Paging : UserControl
    {
        private ComboBox PageSizeCombo;
        private Label LabelPage;
        private Label label1;
        private CustomButton Firstbutton;
        private CustomButton Prevbutton;
        private CustomButton Nextbutton;
        private CustomButton Lastbutton;
        private CustomButton FillGridbutton;

        public Paging()
        {
            InitializeComponent();
            // "ALL" is selected so that _PageSize always has a value.
            PageSizeCombo.SelectedIndex = 0;
        }

        public event EventHandler _FirstRecord;
        public event EventHandler _PreviousRecord;
        public event EventHandler _NextRecord;
        public event EventHandler _LastRecord;
        public event EventHandler _FillGrid;

        /// <summary>
        /// "ALL" or a count such as "50".
        /// </summary>
        public string _PageSize
        {
            get { return PageSizeCombo.SelectedItem.ToString(); }
        }

        public string _LabelPage
        {
            set { LabelPage.Text = value; }
        }

        private CustomButton NewButton(string text, int x, int width, Action click)
        {
            CustomButton button = new CustomButton
            {
                BackgroundColor = Color.MediumSlateBlue,
                TextColor = Color.White,
                Font = new Font("Arial", 8.25F, FontStyle.Bold),
                Location = new Point(x, 1),
                Size = new Size(width, 23),
                Text = text
            };
            button.Click += (s, e) => click();
            return button;
        }

        private void InitializeComponent()
        {
            this.Firstbutton = NewButton("|<", 1, 31, () => _FirstRecord?.Invoke(this, EventArgs.Empty));
            this.Prevbutton = NewButton("<", 35, 31, () => _PreviousRecord?.Invoke(this, EventArgs.Empty));
            this.LabelPage = new Label { AutoSize = true, Font = new Font("Arial", 8.25F, FontStyle.Bold), Location = new Point(72, 6), Text = "Page Size:" };
            this.Nextbutton = NewButton(">", 146, 31, () => _NextRecord?.Invoke(this, EventArgs.Empty));
            this.Lastbutton = NewButton(">|", 183, 31, () => _LastRecord?.Invoke(this, EventArgs.Empty));
            this.label1 = new Label { AutoSize = true, Font = new Font("Arial", 8.25F, FontStyle.Bold), Location = new Point(220, 6), Text = "Page Size:" };
            this.PageSizeCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Font = new Font("Arial", 8.25F, FontStyle.Bold), Location = new Point(286, 3), Size = new Size(73, 22) };
            this.PageSizeCombo.Items.AddRange(new object[] { "ALL", "50", "60", "70", "80", "90", "100", "150", "200", "250", "300", "500", "1000" });
            this.FillGridbutton = NewButton("Refresh", 364, 66, () => _FillGrid?.Invoke(this, EventArgs.Empty));

            this.Controls.AddRange(new Control[] { this.Firstbutton, this.Prevbutton, this.LabelPage, this.Nextbutton, this.Lastbutton, this.label1, this.PageSizeCombo, this.FillGridbutton });
            this.Name = "Paging";
            this.Size = new Size(433, 26);
        }
    }
}
