using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms; 
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;
using Infragistics.Win.UltraWinEditors;

namespace Vellaza.Solrenex.Controls
{
    /// <summary>
    /// This search customer user control is used to search the customers.
    /// </summary>
    public partial class SearchCustomerUserControl: UserControl
	{
        /// <summary>
        /// Used to Get the customer detail.
        /// </summary>
        
        public Customer mCustomer { get; set; }

        public event EventHandler _GetCustomer;

        public event EventHandler _SearchingCustomer; 

        /// <summary>
        /// This constructor of the user control is used to initialize the 
        /// components on the user control.
        /// </summary>
        public SearchCustomerUserControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// This property is used to read the ultra grid.
		/// </summary>
		public UltraGrid mUltraGrid
		{
			get
			{
                return this.SearchCustomerUltraGrid;
			}
		}

        /// <summary>
        /// This method is used to load the customers in the user control grid.
        /// </summary>
        private void LoadCustomers()
        {
            // The full list is fetched again on every text change.
            CustomerCollection GetCustomers = CustomerManager.GetList();

            // The following pattern is used to get all the words.
            string mPattern = @"\S+";
            Regex re = new Regex(mPattern);
            // The text is uppercased to match the uppercased name and address it is compared
            // against. For example, "  john  high " gives the words "JOHN" and "HIGH".
            MatchCollection Matches = re.Matches(this.CustomerNameUltraTextEditor.Text.ToUpper());
            // The matches is used to split the text from the text box.
            string[] mGetwords = new string[Matches.Count];
            for (int j = 0; j < Matches.Count; j++)
            {
                mGetwords[j] = Matches[j].Value;
            }

            // The if condition is used to load only the particular search customers.
            if (!string.Empty.Equals(CustomerNameUltraTextEditor.Text))
            {
                // Name and address are joined with a space so each word is checked against both
                // fields at once, without regard to case. Text made only of spaces is not empty,
                // so it takes this branch with zero words.
                this.SearchCustomerUltraGrid.SetDataBinding(GetCustomers.Where(x => (x.mName + " "
                    + x.mAddress).ToUpper().ContainsAny(mGetwords)).ToList(), null, true, true);

                SearchCustomerUltraGrid.Refresh();
            }
            // The else part is used to load all the customers.
            else
            {
                SearchCustomerUltraGrid.SetDataBinding(GetCustomers, null, true, true);
                SearchCustomerUltraGrid.Refresh();
            }

            // The if condition is used to check weather the search grid having more than 0 records.
            if (SearchCustomerUltraGrid.Rows.Count > 0)
            {
                // Selecting the first row.
                UltraGridRow RowToSelect = SearchCustomerUltraGrid.Rows[0];
                // The first match becomes the active row, so Enter in the text box picks it
                // without moving focus to the grid.
                SearchCustomerUltraGrid.ActiveRow = RowToSelect;
                SearchCustomerUltraGrid.Visible = true;
            }

            // The if condition is used to check weather the search customer text box is empty.
            if (string.Empty.Equals(CustomerNameUltraTextEditor.Text))
                this.SearchCustomerUltraGrid.Visible = false;

            // This is raised after every reload, including when the box is emptied.
            if (_SearchingCustomer != null)
                _SearchingCustomer(this, new EventArgs());
        }

        /// <summary>
        /// This method is used to get the customer from grid to main form.
        /// </summary>
        private void GetCustomer()
        {
            // Geting the customer details .
            mCustomer = (Customer)SearchCustomerUltraGrid.ActiveRow.ListObject;

            // Handlers run while mCustomer already holds the chosen customer and before the box is
            // cleared. Clearing the box reloads the list, so the selection is read first.
            if (_GetCustomer != null)
                _GetCustomer(this, new EventArgs());

            // Hide the grid.
            SearchCustomerUltraGrid.Visible = false;
            // Emptying the text raises ValueChanged, which runs LoadCustomers. That rebinds the
            // full list, hides the grid and raises _SearchingCustomer again.
            CustomerNameUltraTextEditor.Text = string.Empty;
            CustomerNameUltraTextEditor.Focus();

        }

        /// <summary>
        /// This event is used to apply theme to the Grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchCustomerUltraGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
            // These values are set after the theme call, so they take the place of anything the
            // theme sets for the same properties.
            e.Layout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Appearance.FontData.SizeInPoints = float.Parse("12");
        }

        /// <summary>
        /// This event is used to get the focus on to grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchCustomerUltraTextEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing down automatically get the focus on to the customers.
            if (e.KeyCode == Keys.Down)
                this.SearchCustomerUltraGrid.Focus();

            // Pressing F2 automatically display the customers.
            if (e.KeyCode == Keys.F2)
            {
                // F2 shows every customer whatever has been typed, and leaves the text as it is.
                this.SearchCustomerUltraGrid.Visible = true;
                SearchCustomerUltraGrid.SetDataBinding(CustomerManager.GetList(), null, true, true);
                SearchCustomerUltraGrid.Refresh();
            }

            // The if condition is used to hide the grid while pressing the escape.
            if (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Escape)
            {
                // Both F2 and Escape raise _SearchingCustomer, but only Escape hides the grid.
                if (e.KeyCode == Keys.Escape)
                    this.SearchCustomerUltraGrid.Visible = false;

                if (_SearchingCustomer != null)
                    _SearchingCustomer(this, new EventArgs());
            }
        }

        /// <summary>
        /// This event is used to get customer details .
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchCustomerUltraGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {           
            // A row with index -1 is not a bound list row, so there is no customer to hand over.
            if(e.Row.Index==-1)
                    return;
            // Geting the customer.
            GetCustomer();
        }

        /// <summary>
        /// This event is used to get the customer details.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchCustomerUltraGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // GetCustomer reads ActiveRow.ListObject, so there must be an active row that belongs
            // to the bound list.
            if (this.SearchCustomerUltraGrid.ActiveRow == null || this.SearchCustomerUltraGrid.ActiveRow.Index == -1)
                return;

            if (e.KeyCode == Keys.Enter)
            {
                // Geting the customer.
                GetCustomer();
            }
        }

        /// <summary>
        /// This event is used to load the customers when the text is changed in the search text editor.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchCustomerUltraTextEditor_ValueChanged(object sender, EventArgs e)
        {
            LoadCustomers();
        }

        /// <summary>
        /// This event is used to get the customer when pressing the enter 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchCustomerUltraTextEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The enter pressed is activated when pressing the enter.
            bool mEnterPressed = Convert.ToInt32(e.KeyChar) == 13;
            // The grid's KeyPress is also wired to this handler, so Enter pressed in the grid
            // arrives here too.
            if (mEnterPressed)
            {
                 // Check weather the grid's rows count is not 0.
                // On that time call get customer method.
                if (SearchCustomerUltraGrid.Visible && SearchCustomerUltraGrid.Rows.Count > 0)
                {
                    // Get the customer detail method.
                    GetCustomer();
                }
            } 
        }
	}
}
