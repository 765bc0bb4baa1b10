/*
 * Hosts the generic list-and-detail editing flow, leaving the data calls and the mapping between
 * controls and record to subclasses. On Load, Default_Load fetches the user's rights for the
 * module into the allow_ flags, fills lookup lists and binds the grid. Idlabel.Text carries the
 * current record's id, with "0" meaning a new record. It is set when a row is opened and reset by
 * ClearRecord, and SaveRecords and DeleteRecords read it back. When mICRUDToServer is set,
 * RecordId passes an id in and out, and the form closes after a row is picked or saved.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Maintenance
{
    /// <summary>
    /// The maintenance screen the Default forms of this part share: the list on the left, the
    /// record's fields on the right, New / Save / Delete through the entity's manager. Opened by
    /// another form with mICRUDToServer, it hands back the id of the row double-clicked or saved.
    /// </summary>
    public abstract class MaintenanceForm<T> : Form, ICRUD where T : BusinessBase, new()
    {
        #region Controls
        protected SplitContainer splitContainer1;
        protected UltraGrid ultraGrid1;
        protected TableLayoutPanel fieldstableLayoutPanel;
        protected Label Idlabel;
        protected ICRUDButton icrudButton1;
        public ExpandPanelControl expandPanelControl1;
        public CollapsePanelControl collapsePanelControl1;
        #endregion

        /// <summary>
        /// All of these flags are false until Default_Load fills them through
        /// SessionUtil.UserValidate, so any action taken before Load is refused.
        /// </summary>
        protected bool allow_select;
        protected bool allow_insert;
        protected bool allow_update;
        protected bool allow_delete;
        protected bool allow_print;
        protected bool allow_approved;
        protected bool allow_checked;
        protected bool allow_noted;
        protected bool allow_prepared;
        protected bool allow_received;

        private readonly int mModuleId;

        public bool mICRUDToServer { get; set; }
        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }

        /// <summary>
        /// Subclass constructors run after this one, so the Id row added by InitializeComponent
        /// always comes first, and their AddField calls follow it.
        /// </summary>
        protected MaintenanceForm(string title, int moduleId)
        {
            mModuleId = moduleId;
            InitializeComponent(title);
        }

        #region Entity
        protected abstract IList GetList();
        protected abstract T GetItem(int id);
        protected abstract int SaveItem(T record);
        protected abstract int DeleteItem(T record);
        /// <summary>The record's fields into the controls.</summary>
        protected abstract void ShowRecord(T record);
        /// <summary>The controls into the record's fields.</summary>
        protected abstract void ReadRecord(T record);
        /// <summary>The id handed to and back from the calling form (mPersonnelId, ...).</summary>
        protected abstract int RecordId { get; set; }
        /// <summary>A new record starts with the name the calling form typed.</summary>
        protected virtual void NewFromCaller() { }
        protected virtual void FillLists() { }
        /// <summary>
        /// Setting Idlabel back to "0" is what makes the next SaveRecords insert rather than
        /// update. An override that skips this base call would keep the old id, and the next save
        /// would then update the previous record.
        /// </summary>
        protected virtual void ClearRecord()
        {
            ControlUtil.ClearConent(splitContainer1.Panel2);
            Idlabel.Text = "0";
        }
        #endregion

        #region Layout
        /// <summary>
        /// Places the grid in Panel1 and the fields and buttons in Panel2, and starts with Panel2
        /// collapsed so that only the list shows until ExpandPanel runs.
        /// </summary>
        private void InitializeComponent(string title)
        {
            splitContainer1 = new SplitContainer();
            ultraGrid1 = new UltraGrid();
            fieldstableLayoutPanel = new TableLayoutPanel();
            Idlabel = new Label();
            icrudButton1 = new ICRUDButton();
            expandPanelControl1 = new ExpandPanelControl();
            collapsePanelControl1 = new CollapsePanelControl();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ultraGrid1).BeginInit();
            splitContainer1.SuspendLayout();
            SuspendLayout();

            ultraGrid1.Dock = DockStyle.Fill;
            ultraGrid1.Name = "ultraGrid1";
            ultraGrid1.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            ultraGrid1.InitializeLayout += new InitializeLayoutEventHandler(ultraGrid1_InitializeLayout);
            ultraGrid1.DoubleClickRow += new DoubleClickRowEventHandler(ultraGrid1_DoubleClickRow);
            ultraGrid1.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(ultraGrid1_BeforeRowsDeleted);
            expandPanelControl1.Dock = DockStyle.Right;
            expandPanelControl1.Name = "expandPanelControl1";
            expandPanelControl1._ExpandPanel += new EventHandler(expandPanelControl1__ExpandPanel);
            collapsePanelControl1.Dock = DockStyle.Left;
            collapsePanelControl1.Name = "collapsePanelControl1";
            collapsePanelControl1._HidePanel += new EventHandler(collapsePanelControl1__HidePanel);

            Idlabel.Tag = "id";
            Idlabel.Text = "0";
            Idlabel.AutoSize = true;
            Idlabel.Name = "Idlabel";
            fieldstableLayoutPanel.Dock = DockStyle.Fill;
            fieldstableLayoutPanel.Name = "fieldstableLayoutPanel";
            fieldstableLayoutPanel.AutoScroll = true;
            fieldstableLayoutPanel.Padding = new Padding(10);
            fieldstableLayoutPanel.ColumnCount = 2;
            fieldstableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 150F));
            fieldstableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.AutoSize));
            AddField("Id", Idlabel);
            icrudButton1.Dock = DockStyle.Bottom;
            icrudButton1.Name = "icrudButton1";
            icrudButton1._SaveRecord += new EventHandler(icrudButton1__SaveRecord);
            icrudButton1._SaveAndPrint += new EventHandler(icrudButton1__SaveAndPrint);
            icrudButton1._SavePostRecord += new EventHandler(icrudButton1__SavePostRecord);
            icrudButton1._CancelTransaction += new EventHandler(icrudButton1__CancelTransaction);

            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(ultraGrid1);
            splitContainer1.Panel1.Controls.Add(expandPanelControl1);
            splitContainer1.Panel2.Controls.Add(fieldstableLayoutPanel);
            splitContainer1.Panel2.Controls.Add(icrudButton1);
            splitContainer1.Panel2.Controls.Add(collapsePanelControl1);
            splitContainer1.Panel2Collapsed = true;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 520);
            Controls.Add(splitContainer1);
            Name = "Default";
            Text = title;
            Load += new EventHandler(Default_Load);
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            ((System.ComponentModel.ISupportInitialize)ultraGrid1).EndInit();
            ResumeLayout(false);
        }

        /// <summary>One row of the fields panel: its caption and its control.</summary>
        protected TControl AddField<TControl>(string caption, TControl control) where TControl : Control
        {
            // With two columns, each call fills one row: the caption goes in the 150-pixel column
            // and the control in the auto-sized one, so the order of calls sets the order of rows.
            fieldstableLayoutPanel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            // Labels and check boxes keep their own size; every other control is widened to 280.
            if (!(control is Label) && !(control is CheckBox)) control.Width = 280;
            fieldstableLayoutPanel.Controls.Add(control);
            return control;
        }

        /// <summary>The list's columns: pairs of property name and caption.</summary>
        protected void SetColumns(params string[] keysAndCaptions)
        {
            UltraGridBand band = new UltraGridBand("Band 0", -1);
            // Integer division pairs the arguments, so an odd count drops the last key: for
            // example, ("mCode","Code","mName","Name") gives column mCode at position 0 captioned
            // Code and column mName at position 1 captioned Name.
            object[] columns = new object[keysAndCaptions.Length / 2];
            for (int i = 0; i < columns.Length; i++)
            {
                UltraGridColumn column = new UltraGridColumn(keysAndCaptions[2 * i]);
                column.Header.Caption = keysAndCaptions[2 * i + 1];
                column.Header.VisiblePosition = i;
                columns[i] = column;
            }
            band.Columns.AddRange(columns);
            ultraGrid1.DisplayLayout.BandsSerializer.Add(band);
        }
        #endregion

        #region ICRUD
        protected void LoadList()
        {
            // Each call rebinds the grid to a fresh GetList result, so the list reflects the
            // latest saves and deletes.
            ultraGrid1.SetDataBinding(GetList(), null, true);
            ultraGrid1.Refresh();
        }

        /// <summary>
        /// As a dialog of another form the list stays beside the fields, so that a row can be
        /// picked as well as registered.
        /// </summary>
        private void ExpandPanel()
        {
            if (!mICRUDToServer)
            {
                ControlUtil.ExpandPanel(splitContainer1);
                return;
            }
            splitContainer1.Panel2Collapsed = false;
            // In dialog mode the splitter sits at half the width, for example at 450 for a
            // 900-pixel-wide container.
            splitContainer1.SplitterDistance = splitContainer1.Width / 2;
        }

        private void EndEditing()
        {
            ClearRecord();
            if (!mICRUDToServer) ControlUtil.HidePanel(splitContainer1);
        }

        public void NewRecord()
        {
            if (!allow_insert)
            {
                MessageUtil.NotAllowedInsertAccess();
                return;
            }
            ClearRecord();
            ExpandPanel();
        }

        /// <summary>
        /// Returns the saved record's id, or 0 when saving is refused or the record breaks a rule.
        /// </summary>
        public int SaveRecords()
        {
            // int.Parse expects Idlabel to hold digits. ClearRecord and the row-opening paths keep
            // it that way, and any other text would throw here.
            int id = int.Parse(Idlabel.Text);
            if (id > 0 && !allow_update)
            {
                MessageUtil.NotAllowedUpdateAccess();
                return 0;
            }
            if (id == 0 && !allow_insert)
            {
                MessageUtil.NotAllowedInsertAccess();
                return 0;
            }

            // An existing record is read back first, so the fields this form does not show keep
            // their stored values.
            T record = id > 0 ? GetItem(id) : new T();
            // ReadRecord runs before the id and user are stamped, so those two values win over
            // anything ReadRecord sets.
            ReadRecord(record);
            record.mId = id;
            record.mUserId = SessionUtil.mUser.mId;
            // On broken rules the fields stay as entered, because EndEditing is skipped, so the
            // user can correct them and save again.
            if (!record.Validate())
            {
                ValidationListForm vf = new ValidationListForm();
                vf.mBrokenRules = record.BrokenRules;
                vf.TopMost = true;
                vf.ShowDialog();
                return 0;
            }
            int result = SaveItem(record);
            // The panel is cleared and the list reloaded whatever value SaveItem returned.
            EndEditing();
            LoadList();
            return result;
        }

        public void CancelTransaction()
        {
            // Nothing is cleared unless the user confirms.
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
            int id = int.Parse(Idlabel.Text);
            // When no record is open, the grid's active row supplies the id, so a row can be
            // deleted without opening it first.
            if (id == 0 && ultraGrid1.ActiveRow != null) id = ((T)ultraGrid1.ActiveRow.ListObject).mId;
            if (id == 0 || !MessageUtil.AskDelete()) return;
            // The record is read again so the current user can be stamped on it before DeleteItem;
            // the value DeleteItem returns is not used.
            T record = GetItem(id);
            record.mUserId = SessionUtil.mUser.mId;
            DeleteItem(record);
            EndEditing();
            LoadList();
        }

        public void PrintRecords()
        {
            if (!allow_print)
            {
                MessageUtil.NotAllowedPrintAccess();
                return;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Runs on Load, and is called by the forms that open this one before they fill the name.
        /// </summary>
        public void Default_Load(object sender, EventArgs e)
        {
            // Must run before anything else here, because NewRecord and the save and delete paths
            // all consult the flags it fills for mModuleId.
            SessionUtil.UserValidate(ref allow_select, ref allow_insert, ref allow_update, ref allow_delete, ref allow_print,
                ref allow_approved, ref allow_checked, ref allow_noted, ref allow_prepared, ref allow_received, mModuleId);
            ThemeUtil.Controls(splitContainer1.Panel2);
            FillLists();
            LoadList();
            if (!mICRUDToServer)
            {
                // Shown as a dialog (the exchange rate at sign-in), the form opens on a new record.
                if (Modal && allow_insert) NewRecord();
                return;
            }

            // A form opened by another form may register a new record.
            allow_insert = true;
            if (RecordId != 0)
            {
                T record = GetItem(RecordId);
                Idlabel.Text = record.mId.ToString();
                ShowRecord(record);
                ExpandPanel();
                return;
            }
            // NewRecord clears the fields first, so the caller's name set by NewFromCaller
            // survives; the reverse order would wipe it.
            NewRecord();
            NewFromCaller();
        }

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (e.Row.Index == -1) return;
            int id = ((T)e.Row.ListObject).mId;
            if (mICRUDToServer)
            {
                // In caller mode a double-click only hands the id back and closes the form,
                // without opening the record.
                RecordId = id;
                Close();
                return;
            }
            T record = GetItem(id);
            Idlabel.Text = record.mId.ToString();
            ShowRecord(record);
            ExpandPanel();
        }

        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            DeleteRecords();
            // Cancelling stops the grid from removing the row itself; the row disappears only
            // through the LoadList call inside DeleteRecords.
            e.Cancel = true;
        }

        private void expandPanelControl1__ExpandPanel(object sender, EventArgs e)
        {
            // The panel opens only when the user holds the right matching the panel's state:
            // insert for a new record, update for an existing one.
            if (Idlabel.Text == "0" && allow_insert)
                ExpandPanel();
            else if (Idlabel.Text != "0" && allow_update)
                ExpandPanel();
        }

        private void collapsePanelControl1__HidePanel(object sender, EventArgs e)
        {
            // Hiding the panel leaves the fields and Idlabel as they are, so reopening it
            // continues the same record.
            ControlUtil.HidePanel(splitContainer1);
        }

        private void icrudButton1__SaveRecord(object sender, EventArgs e)
        {
            int id = SaveRecords();
            // The form closes only when a nonzero id came back, so a refused or invalid save keeps
            // the dialog open.
            if (mICRUDToServer && id != 0)
            {
                RecordId = id;
                Close();
            }
        }

        private void icrudButton1__SaveAndPrint(object sender, EventArgs e)
        {
            // Printing follows the save attempt even when that save returned 0.
            icrudButton1__SaveRecord(sender, e);
            PrintRecords();
        }

        /// <summary>Ticks the record's Post box, then saves.</summary>
        private void icrudButton1__SavePostRecord(object sender, EventArgs e)
        {
            foreach (Control c in fieldstableLayoutPanel.Controls)
                if (c is CheckBox && c.Name == "PostcheckBox") ((CheckBox)c).Checked = true;
            icrudButton1__SaveRecord(sender, e);
        }

        private void icrudButton1__CancelTransaction(object sender, EventArgs e)
        {
            CancelTransaction();
            // In caller mode the form closes whatever answer the user gave to the cancel prompt.
            if (mICRUDToServer) Close();
        }
        #endregion
    }
}
