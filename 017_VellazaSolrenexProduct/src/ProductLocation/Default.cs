using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Utilities;
using ProductLocationEntity = Vellaza.Solrenex.BusinessEntities.ProductLocation;

namespace Vellaza.Solrenex.Product.ProductLocation
{
    /// <summary>
    /// The Location list and its code, name and post fields. Opened by the Product form with mICRUDToServer set, it registers location_name or picks a row (double-click) and hands the id back in mProductLocationId.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        bool allow_select;
        bool allow_insert;
        bool allow_update;
        bool allow_delete;
        bool allow_print;
        bool allow_approved;
        bool allow_checked;
        bool allow_noted;
        bool allow_prepared;
        bool allow_received;

        public bool mICRUDToServer { get; set; }
        public string location_name { get; set; }
        public int mProductLocationId { get; set; }

        public Default()
        {
            InitializeComponent();
        }

        #region Properties
        private int _mId
        {
            get
            {
                if (ultraGrid1.ActiveRow == null) return 0;
                ProductLocationEntity item = ultraGrid1.ActiveRow.ListObject as ProductLocationEntity;
                return item != null ? item.mId : 0;
            }
        }
        #endregion

        public void Default_Load(object sender, EventArgs e)
        {
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, 10019);
            ThemeUtil.Controls(splitContainer1.Panel2);
            LoadList();
            EndEditing();
            if (mICRUDToServer)
            {
                NewRecord();
                NametextBox.Text = location_name;
            }
        }

        private void LoadList()
        {
            ultraGrid1.SetDataBinding(ProductLocationManager.GetList(), null, true);
            ultraGrid1.Refresh();
        }

        private void LoadFormControls(ProductLocationEntity item)
        {
            Idlabel.Text = item.mId.ToString();
            CodetextBox.Text = item.mCode;
            NametextBox.Text = item.mName;
            PostcheckBox.Checked = item.mPost;
        }

        private void LoadEntityFromFormControls(ProductLocationEntity item)
        {
            item.mId = int.Parse(Idlabel.Text);
            item.mCode = CodetextBox.Text;
            item.mName = NametextBox.Text;
            item.mPost = PostcheckBox.Checked;
            item.mUserId = SessionUtil.mUser.mId;
        }

        private void EndEditing()
        {
            ControlUtil.ClearConent(splitContainer1.Panel2);
            ControlUtil.HidePanel(splitContainer1);
            Idlabel.Text = "0";
        }

        #region ICRUD
        public void NewRecord()
        {
            if (!allow_insert)
            {
                MessageUtil.NotAllowedInsertAccess();
                return;
            }
            EndEditing();
            ControlUtil.ExpandPanel(splitContainer1);
            CodetextBox.Focus();
        }

        public int SaveRecords()
        {
            if (int.Parse(Idlabel.Text) == 0 && !allow_insert)
            {
                MessageUtil.NotAllowedInsertAccess();
                return 0;
            }
            if (int.Parse(Idlabel.Text) > 0 && !allow_update)
            {
                MessageUtil.NotAllowedUpdateAccess();
                return 0;
            }
            ProductLocationEntity item = new ProductLocationEntity();
            LoadEntityFromFormControls(item);
            if (!item.Validate())
            {
                ValidationListForm vf = new ValidationListForm();
                vf.mBrokenRules = item.BrokenRules;
                vf.ShowDialog();
                return 0;
            }
            int id = ProductLocationManager.Save(item);
            mProductLocationId = id;
            EndEditing();
            LoadList();
            return id;
        }

        public void CancelTransaction()
        {
            if (MessageUtil.AskCancelEdit())
                EndEditing();
        }

        public void DeleteRecords()
        {
            if (!allow_delete)
            {
                MessageUtil.NotAllowedDeleteAccess();
                return;
            }
            if (_mId == 0 || !MessageUtil.AskDelete()) return;
            ProductLocationEntity item = ProductLocationManager.GetItem(_mId);
            item.mUserId = SessionUtil.mUser.mId;
            ProductLocationManager.Delete(item);
            LoadList();
        }

        public void PrintRecords()
        {
            if (!allow_print)
                MessageUtil.NotAllowedPrintAccess();
        }
        #endregion

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (_mId == 0) return;
            if (mICRUDToServer)
            {
                mProductLocationId = _mId;
                Close();
                return;
            }
            LoadFormControls(ProductLocationManager.GetItem(_mId));
            ControlUtil.ExpandPanel(splitContainer1);
            CodetextBox.Focus();
        }

        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            DeleteRecords();
            e.Cancel = true;
        }

        private void expandPanelControl1__ExpandPanel(object sender, EventArgs e)
        {
            if (Idlabel.Text == "0" && allow_insert)
                ControlUtil.ExpandPanel(splitContainer1);
            else if (Idlabel.Text != "0" && allow_update)
                ControlUtil.ExpandPanel(splitContainer1);
        }

        private void collapsePanelControl1__HidePanel(object sender, EventArgs e)
        {
            ControlUtil.HidePanel(splitContainer1);
        }

        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            if (SaveRecords() > 0 && mICRUDToServer) Close();
        }

        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
            if (mICRUDToServer) Close();
        }
    }
}
