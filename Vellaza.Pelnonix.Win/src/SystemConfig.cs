/*
 * Edits the system configuration rows in a grid bound directly to the collection loaded in the
 * constructor, so edits change the row objects in place. Save first validates every row and stops
 * at the first invalid one, showing its broken rules and saving nothing. Only when all rows pass
 * does it stamp each row with the signed-in user and save the rows one by one.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Pelnonix.Win
{
    /// <summary>
    /// The system configuration rows (meta field and value) that the splash copies into the
    /// settings at start-up.
    /// </summary>
    public class SystemConfig : Form
    {
        private SystemConfigurationCollection mSystemConfigurationCollection;

        public DataGridView ConfigdataGridView;
        private Panel BottomPanel;
        public Button btnSave;
        private Button btnClose;

        public SystemConfig()
        {
            // Users cannot add or remove rows here; they can only edit existing ones.
            ConfigdataGridView = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false, RowHeadersVisible = false, BackgroundColor = Color.White };
            // The field name is read-only, so only the value and the Used flag can change.
            ConfigdataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "mMetaField", HeaderText = "Field", Width = 240, ReadOnly = true });
            ConfigdataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "mMetaValue", HeaderText = "Value", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            ConfigdataGridView.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "mIsUsed", HeaderText = "Used", Width = 50 });

            btnSave = new Button { Text = "Save", Size = new Size(90, 26), Location = new Point(8, 7) };
            btnSave.Click += btnSave_Click;
            btnClose = new Button { Text = "Close", Size = new Size(90, 26), Location = new Point(104, 7) };
            btnClose.Click += (s, e) => Close();
            BottomPanel = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            BottomPanel.Controls.AddRange(new Control[] { btnSave, btnClose });

            Controls.Add(ConfigdataGridView);
            Controls.Add(BottomPanel);
            ClientSize = new Size(620, 460);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "System Configuration";

            // The query runs when the form is constructed, even if the form is never shown. Each
            // new instance gets fresh rows.
            mSystemConfigurationCollection = SystemConfigurationManager.GetList(new SystemConfigurationCriteria());
            ConfigdataGridView.DataSource = mSystemConfigurationCollection;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited, so a value the user is typing reaches its
            // object before validation.
            ConfigdataGridView.EndEdit();
            foreach (SystemConfiguration systemConfiguration in mSystemConfigurationCollection)
            {
                // Validation happens in its own loop, so a failing row stops the save before any
                // row is written, including the rows before it.
                if (!systemConfiguration.Validate())
                {
                    new Vellaza.Solrenex.Utilities.ValidationListForm { mBrokenRules = systemConfiguration.BrokenRules }.ShowDialog(this);
                    return;
                }
            }
            // Save audits each changed setting; the entry names the signed-in user.
            foreach (SystemConfiguration systemConfiguration in mSystemConfigurationCollection)
            {
                // Every row is stamped and saved, whether or not it changed.
                systemConfiguration.mUserId = SessionUtil.user_id;
                systemConfiguration.mUserFullName = SessionUtil.user_full_name;
                // Rows are saved one at a time, so an exception here leaves the earlier rows
                // already saved.
                SystemConfigurationManager.Save(systemConfiguration);
            }

            // Shown after all rows are saved; the form stays open.
            MessageUtil.Message("System configuration saved. It takes effect at the next start.");
        }
    }
}
