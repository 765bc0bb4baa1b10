/*
 * A pager bar that only raises events when its first, previous, next, last or refresh buttons are
 * clicked, leaving the actual paging to subscribers, who read the chosen page size through
 * _PageSize.
 */
using System;
using System.Windows.Forms;


namespace Vellaza.Solrenex.Controls
{
    public partial class Paging : UserControl
    {
        public Paging()
        {
            InitializeComponent();
            // Selecting index 0 ("ALL") keeps SelectedItem non-null, so _PageSize can be read
            // before the user picks a size.
            PageSizeCombo.SelectedIndex = 0;

        }

        

        
        public event EventHandler _FirstRecord;
        private void Firstbutton_Click(object sender, EventArgs e)
        {
             // With no subscriber the click does nothing.
             if(_FirstRecord!=null ) _FirstRecord(this,new EventArgs());
        }

        public event EventHandler _PreviousRecord;
        private void Prevbutton_Click(object sender, EventArgs e)
        {
             if(_PreviousRecord!=null) _PreviousRecord(this, new EventArgs());
        }

        public event EventHandler _NextRecord;
        private void Nextbutton_Click(object sender, EventArgs e)
        {
            if(_NextRecord!=null) _NextRecord(this, new EventArgs());
        }

        public event EventHandler _LastRecord;
        private void Lastbutton_Click(object sender, EventArgs e)
        {
            if(_LastRecord!=null) _LastRecord(this, new EventArgs());
        }
        public event EventHandler _FillGrid;
        private void FillGridbutton_Click(object sender, EventArgs e)
        {
            if(_FillGrid!=null) _FillGrid(this, new EventArgs());
        }

        public string _PageSize
        {
            get
            {
                // Returns "ALL" or a number as text, so callers must handle the non-numeric case.
                return PageSizeCombo.SelectedItem.ToString();
            }
        }

        public string _LabelPage
        {
            set
            {
                LabelPage.Text = value;
            }
        }
    
    }
}
