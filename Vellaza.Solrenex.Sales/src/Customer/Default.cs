/*
 * Lists customers in a grid and edits one in the side panel, either as its own screen or as a
 * picker for another form. Default_Load loads the user's rights for the Customer module, binds the
 * list, and either loads mCustomerId or starts a blank record holding customer_name. Idlabel
 * carries the record being edited, 0 for new, and SaveRecords reads it to choose between the
 * insert and update rights and between a fresh or stored customer.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;
using ControlUtil = Vellaza.Solrenex.Utilities.ControlUtil;
using MessageUtil = Vellaza.Solrenex.Utilities.MessageUtil;
using SessionUtil = Vellaza.Pelnonix.Utilities.SessionUtil;

namespace Vellaza.Solrenex.Customer
{
    /// <summary>
    /// Registers or edits a customer. Opened from another form (mICRUDToServer), a save or a
    /// double-click on a listed customer closes it with that customer in mCustomerId.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        /// <summary>
        /// Rights for the Customer module, all false until UserValidate fills them in Default_Load.
        /// </summary>
        private bool allow_select;
        private bool allow_insert;
        private bool allow_update;
        private bool allow_delete;
        private bool allow_print;
        private bool allow_approved;
        private bool allow_checked;
        private bool allow_noted;
        private bool allow_prepared;
        private bool allow_received;

        public Default()
        {
            InitializeComponent();
        }

        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }

        public bool mICRUDToServer { get; set; }

        /// <summary>
        /// The customer the form ends on; set before it opens, that customer is loaded for edit.
        /// </summary>
        public int mCustomerId { get; set; }

        /// <summary>
        /// A name typed elsewhere, put in the name box of a new customer.
        /// </summary>
        public string customer_name { get; set; }

        private int _mId
        {
            get
            {
                // 0 when no row is active or the row has no bound customer; every caller treats 0
                // as nothing selected.
                return (ultraGrid1.ActiveRow == null || ultraGrid1.ActiveRow.ListObject == null) ? 0 : ((Vellaza.Solrenex.BusinessEntities.Customer)ultraGrid1.ActiveRow.ListObject).mId;
            }
        }

        public void Default_Load(object sender, EventArgs e)
        {
            // Rights are loaded first because the binding below and every later ICRUD action read
            // the allow_ flags.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, (int)Modules.Customer);
            // Without the select right the grid stays empty, but the panel can still be used.
            if (allow_select)
                ultraGrid1.SetDataBinding(CustomerManager.GetList(), null, true);
            if (mCustomerId > 0)
                LoadFormControlsFromCustomer(CustomerManager.GetItem(mCustomerId));
            else
            {
                // Clearing sets Idlabel to 0, so the next save of this form inserts a new
                // customer.
                EndEditing();
                NametextBox.Text = customer_name ?? string.Empty;
            }
        }

        private void LoadFormControlsFromCustomer(Vellaza.Solrenex.BusinessEntities.Customer myCustomer)
        {
            Idlabel.Text = myCustomer.mId.ToString();
            NametextBox.Text = myCustomer.mName;
            CodetextBox.Text = myCustomer.mCode;
            AddresstextBox.Text = myCustomer.mAddress;
            ContactNotextBox.Text = myCustomer.mContactNo;
            TinNotextBox.Text = myCustomer.mTinNo;
            EmailAddresstextBox.Text = myCustomer.mEmailAddress;
            BusinessStyletextBox.Text = myCustomer.mBusinessStyle;
            TermstextBox.Text = myCustomer.mTerms.ToString();
            IsVatRegistercheckBox.Checked = myCustomer.mIsVatRegister;
        }

        private void EndEditing()
        {
            Idlabel.Text = "0";
            ControlUtil.ClearConent(panel2);
            // Terms gets 0 after the panel is cleared, which SaveRecords parses as zero days.
            TermstextBox.Text = "0";
            IsVatRegistercheckBox.Checked = false;
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (_mId == 0)
                return;
            // As a picker, the double-click hands the id back and closes without loading the
            // panel.
            if (mICRUDToServer)
            {
                mCustomerId = _mId;
                Close();
                return;
            }
            LoadFormControlsFromCustomer(CustomerManager.GetItem(_mId));
        }

        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            SaveRecords();
        }

        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
        }

        #region ICRUD

        public void NewRecord()
        {
            if (!allow_insert)
                MessageUtil.NotAllowedInsertAccess();
            else
                EndEditing();
        }

        public int SaveRecords()
        {
            int id = int.Parse(Idlabel.Text);
            // An existing record needs the update right and a new one the insert right; a refused
            // save shows a message, returns 0 and changes nothing.
            if (id > 0 ? !allow_update : !allow_insert)
            {
                if (id > 0) MessageUtil.NotAllowedUpdateAccess(); else MessageUtil.NotAllowedInsertAccess();
                return 0;
            }
            // An existing customer is reread from storage, so fields this form does not set keep
            // their stored values.
            var myCustomer = id > 0 ? CustomerManager.GetItem(id) : new Vellaza.Solrenex.BusinessEntities.Customer();
            myCustomer.mName = NametextBox.Text;
            myCustomer.mCode = CodetextBox.Text;
            myCustomer.mAddress = AddresstextBox.Text;
            myCustomer.mContactNo = ContactNotextBox.Text;
            myCustomer.mTinNo = TinNotextBox.Text;
            myCustomer.mEmailAddress = EmailAddresstextBox.Text;
            myCustomer.mBusinessStyle = BusinessStyletextBox.Text;
            // A blank or non-numeric Terms value leaves terms at 0, for example "abc" saves 0
            // days.
            int.TryParse(TermstextBox.Text, out int terms);
            myCustomer.mPaymentTerms = terms;
            myCustomer.mIsVatRegister = IsVatRegistercheckBox.Checked;
            myCustomer.mUserId = SessionUtil.mUser.mId;
            // On broken rules the list is shown and 0 is returned, so nothing is saved.
            if (!myCustomer.Validate())
            {
                new ValidationListForm { mBrokenRules = myCustomer.BrokenRules }.ShowDialog();
                return 0;
            }
            int savedId = CustomerManager.Save(myCustomer);
            if (savedId > 0)
            {
                // A positive id means the save took, and it is kept in mCustomerId for the opener.
                mCustomerId = savedId;
                if (mICRUDToServer)
                    Close();
                else
                {
                    // Rebinding and reloading the saved customer puts its id in Idlabel, so a
                    // second save updates this customer instead of inserting another.
                    ultraGrid1.SetDataBinding(CustomerManager.GetList(), null, true);
                    LoadFormControlsFromCustomer(CustomerManager.GetItem(savedId));
                }
            }
            // The id from Save, returned even when it is 0 or below.
            return savedId;
        }

        public void CancelTransaction()
        {
            if (MessageUtil.AskCancelEdit())
                EndEditing();
        }

        public void DeleteRecords()
        {
            if (!allow_delete)
                MessageUtil.NotAllowedDeleteAccess();
            else if (_mId > 0 && MessageUtil.AskDelete())
            {
                // Runs only with an active row and a confirmed prompt; the current user id is
                // stamped on the record before the delete, then the grid is rebound and the panel
                // cleared.
                var myCustomer = CustomerManager.GetItem(_mId);
                myCustomer.mUserId = SessionUtil.mUser.mId;
                CustomerManager.Delete(myCustomer);
                ultraGrid1.SetDataBinding(CustomerManager.GetList(), null, true);
                EndEditing();
            }
        }

        public void PrintRecords()
        {
            // Without the print right the user gets the refusal message.
            if (!allow_print)
                MessageUtil.NotAllowedPrintAccess();
        }

        #endregion ICRUD
    }
}
